/*
 * Shows a scroll list of decorate item icons in a preview scene and lets the player pick one,
 * which asks DecorateControl to move to that item. SetData must fill the config list before the UI
 * is entered. onEnter then binds the list after a delay, auto-selects a final-reward item and
 * scrolls to it. _selectIndex and _lastSelectElement keep the highlight correct when grid elements
 * are rebound.
 */
using ShineEngine;
using DG.Tweening;

public class HDiyCollectionPreviewUI:HGameUIBase
{
	public HPlayer hme=HGameC.player;
	
	private UIModel_diyCollectionPreviewUI _model;
	
	private UIElement_diyCollectionPreviewItem _lastSelectElement;

	private SList<GDecorateItemConfig> _itemConfigs=new SList<GDecorateItemConfig>();

	private int _moveIndex=-1;

	private int _selectIndex=-1;

	private bool _firstEnter;

	protected override UIModel createModel()
	{
		return _model=new UIModel_diyCollectionPreviewUI();
	}

	protected override void init()
	{
		base.init();

		_model.button_close.click=Close;
		_model.scrollView.setDataActionWithIndex(SetDataAction);
	}

	protected override void onEnter()
	{
		base.onEnter();

		// Binding waits 500 ms. _firstEnter is true only during this setDataList call, so only
		// this pass can auto-select a final-reward item and set _moveIndex.
		setTimeOut(()=>
		{
			_firstEnter=true;
			_model.scrollView.setDataList(_itemConfigs);
			_firstEnter=false;

			if(_moveIndex!=-1)
			{
				_model.scrollView.MoveTo(_moveIndex,0.5f).OnComplete(()=> 
				{
					_moveIndex=-1;
				});
			}
		},500);
	}

	private void SetDataAction(UIElement_diyCollectionPreviewItem element, int index)
	{
		GDecorateItemConfig config = _itemConfigs[index];
		element.Image_select.setActive(false);
		element.Image_icon.load(config.icon);

		GDecorateQualityConfig qualityConfig=GDecorateQualityConfig.getG(config.qualityId);
		if(qualityConfig!=null)
		{
			element.Image_quality.load(qualityConfig.icon);
		}
		element.Button.click=()=>
		{
			OnClickSelect(element,config.id,index);
		};


		// The flag is cleared on the first match, so at most one final-reward item is
		// auto-selected per enter.
		if(_firstEnter)
		{
			var costConfig=GDiyCollectionItemConfig.getG(config.id);
			if(costConfig.isFinRward)
			{
				_firstEnter=false;
				//移动到最终大奖神像
				_moveIndex=index;
				OnClickSelect(element,config.id,index);
			}
		}
		else{
			// Rebinding a reused element restores its highlight from _selectIndex and re-points
			// _lastSelectElement so the next click can clear it.
			element.Image_select.setActive(_selectIndex==index);
			if(_selectIndex==index)
				_lastSelectElement=element;
		}
	}

	private void OnClickSelect(UIElement_diyCollectionPreviewItem element,int itemId,int index)
	{
		
		if(_lastSelectElement != null)
			_lastSelectElement.Image_select.setActive(false);
		_lastSelectElement=element;
		_lastSelectElement.Image_select.setActive(true);
		_selectIndex=index;

		DecorateControl.Instance.MoveToByItemId(itemId);
	}

	public HDiyCollectionPreviewUI SetData(IntList buildingItems)
	{
		// Ids with no GDecorateItemConfig are dropped, so list indexes can differ from
		// buildingItems indexes. The method returns this so the call can be chained.
		_itemConfigs.clear();

		for(int i=0;i<buildingItems.Count;++i)
		{
			var config=GDecorateItemConfig.getG(buildingItems[i]);

			if(config!=null)
			{
				_itemConfigs.add(config);
			}
		}
		return this;
	}

	private void Close()
	{
		DecorateControl.Instance.QuitPreviewScene(hide);
	}

	protected override void onExit()
	{
		base.onExit();
		_firstEnter=false;
	}

	protected override void dispose()
	{
		base.dispose();
	}
}
