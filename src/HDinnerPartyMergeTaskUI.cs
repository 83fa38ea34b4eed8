/*
 * Shows the merge chain for a dinner-party task item. The chain is every item of the target's type
 * in the order the config returns them, up to and including the target, with the target marked as
 * selected. onEnter reads the task id, the type and the target item id from _showArgs, checks
 * them, and calls RefreshTaskList. The panel keeps a single ItemListData row, cloned from the
 * taskItem template under Content on first use and reused afterwards. That row clones the
 * holeTaskItem template once per chain entry and reuses those clones, hiding any extras. dispose
 * destroys the row objects.
 */
using ShineEngine;
using UnityEngine;

public class HDinnerPartyMergeTaskUI : HGameUIBase
{
	public HPlayer hme = HGameC.player;
	private int _taskItemId;
	private SList<ItemListData> itemMaps;
	UIModel_dinnerPartyMergeTaskUI _model;

	protected override UIModel createModel()
	{
		return _model = new UIModel_dinnerPartyMergeTaskUI();
	}

	protected override void init()
	{
		base.init();

		_model.Button_close.click = hide;
	}

	protected override void dispose()
	{
		base.dispose();
		if(itemMaps != null)
		{
			
			for (int i = 0; i < itemMaps.Count; i++) 
			{
				itemMaps[i].dispose();
				
			}
			itemMaps = null;
			
		}
	}

	protected override void onEnter()
	{
		base.onEnter();

		// Fewer than three arguments, a non-positive task id or an unknown item id all leave the
		// panel without a refresh.
		if(_showArgs.Length < 3)
		{
			return;
		}
		int taskId = (int)_showArgs[0];
		int taskItemType = (int)_showArgs[1];
		_taskItemId = (int)_showArgs[2];
		if (taskId <=0)
		{
			return;
		}

		var EventConfig = GDinnerPartyMergeItemConfig.getG(_taskItemId);
		if (EventConfig == null)
		{
			return;
		}

		var taskData = GDinnerPartyMergeTaskConfig.getG(taskId);
		_model.taskName.setString(GTextEnum.Banquetmerge_task);
		RefreshTaskList();
	}

	protected override void onExit()
	{
		base.onExit();
	}

	public void RefreshTaskList()
	{
		if(itemMaps == null)
		{
			itemMaps = new SList<ItemListData>();
			
		}
		else
		{
			for (int i = 0; i < itemMaps.Count; i++) 
			{
				itemMaps[i].hide();
			}
		}

		// Items of the target's type are each added with count 1, stopping at the target. For
		// example, ids 10, 11, 12, 13 with target 12 give 10, 11, 12. If the target is not found,
		// every id of that type is included.
		var ids = GDinnerPartyMergeItemConfig.getItemIdsByType(GDinnerPartyMergeItemConfig.getG(_taskItemId).type);
		SList<DIntData> taskItems = new SList<DIntData>();

		foreach (var item in ids)
		{
			taskItems.add(DIntData.create(item,1));
			if(item == _taskItemId)
			{
				break;
			}
		}

		ItemListData itemsMap;

		// Only the first row is ever used. It is created once here and refreshed in place on later
		// calls.
		if (itemMaps.Count > 0)
		{
			itemsMap = itemMaps[0];

		}
		else
		{
			var itemObj = CreatItem(_model.Content.transform);
			itemsMap = new ItemListData();

			itemsMap.Init(_model.holeTaskItem, itemObj.transform);
			itemMaps.add(itemsMap);

		}

		// Refresh makes the row visible again after the hide loop above.
		itemsMap.Refresh(taskItems.toArray(), 0);
	}


	GameObject CreatItem(Transform parent)
    {
        return GameObject.Instantiate(_model.taskItem.gameObject, parent);
    }

	public class ItemListData
	{
		public int index;

		public DIntData[] datas;

		private SList<UIElement_dinnerpartyMergeHoleTaskItem> objList;

		private UIElement_dinnerpartyMergeHoleTaskItem _element;

		private Transform parentTran;


		public void Init(UIElement_dinnerpartyMergeHoleTaskItem element,Transform parent)
		{
			_element = element;
			parentTran = parent;
		}

		public void Refresh(DIntData[] data,int dataIndex)
		{
			index = dataIndex;
			datas = data;
			RefreshTaskList();
			if(parentTran != null)
			parentTran.gameObject.SetActive(true);
		}

		void RefreshTaskList()
		{
			if (objList == null)
			{
				objList = new SList<UIElement_dinnerpartyMergeHoleTaskItem>();
			}

			// Every pooled element is hidden, then only as many as there are entries are shown.
			// With 5 pooled elements and 3 entries, the last 2 stay hidden.
			for (int i = 0; i < objList.Count; i++)
			{
				objList[i].setActive(false);
			}

			for (int i = 0; i < datas.Length; i++)
			{
				GDinnerPartyMergeItemConfig taskData = GDinnerPartyMergeItemConfig.getG(datas[i].key);
				UIElement_dinnerpartyMergeHoleTaskItem element;
				if (i < objList.Count)
				{
					element = objList[i];
				}
				else
				{
					element = CreateObj();
					objList.add(element);
				}
				element.setActive(true);

				InitElement(taskData, element, i);
			}
		}

		UIElement_dinnerpartyMergeHoleTaskItem CreateObj()
		{
			var ui = new UIElement_dinnerpartyMergeHoleTaskItem();
			var obj = GameObject.Instantiate(_element.gameObject);
			// Scale and position are reset after parenting so each clone sits at the parent's
			// origin at normal size.
			obj.transform.SetParent(parentTran);
			obj.transform.localScale = Vector3.one;
			obj.transform.localPosition = Vector3.zero;
			ui.init(obj);
			return ui;
		}

		void InitElement(GDinnerPartyMergeItemConfig taskItemData, UIElement_dinnerpartyMergeHoleTaskItem element, int dataIndex)
		{
			element.Image_jewel.load(taskItemData.path);

			element.Effect_choose.setActive(false);
			// The last entry, which is the target, shows selectImg and no arrow. Every earlier
			// entry shows the right arrow leading to the next.
			if (dataIndex >= datas.Length - 1)
			{
				element.selectImg.setActive(true);
				element.right.setActive(false);
			}
			else
			{
				element.selectImg.setActive(false);
				element.right.setActive(true);
			}
		}

		public void hide()
		{
			if(parentTran != null)
			parentTran.gameObject.SetActive(false);
		}

		/// <summary>
		/// Destroying the row's parent also removes the cloned elements beneath it.
		/// </summary>
		public void dispose()
		{
			objList = null;
			GameObject.Destroy(parentTran.gameObject);
		}
	}

}
