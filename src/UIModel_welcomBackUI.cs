/*
 * Binds 13 exports, indices 0 to 12, to the fields of this model: buttons, texts, images, a scroll
 * view, two skeleton graphics and two plain objects. init reads the exports from the root's
 * UIElementComponent, then for each slot builds the wrapper, initialises it on the export at that
 * index, registers it and stores it. The index order must match the prefab's exports; a shorter
 * list throws partway and leaves the later fields null.
 */
using UnityEngine;
using ShineEngine;

public class UIModel_welcomBackUI:UIModel
{
	public UIButton Button_collect;
	public UIButton Button_get;
	public UISScrollView<UIElement_welcomBack> sScrollView_item;
	public UIText Text_word;
	public UIImage Image_arrow1;
	public UIImage Image_arrow2;
	public UIText Text_st;
	public UIText Text_title;
	public UIText Text_receive;
	public UISkeletonGraphic leftSpine;
	public UISkeletonGraphic rightSpine;
	public UIObject Content;
	public UIObject spineTagert;

	public override void init(GameObject obj)
	{
		base.init(obj);
		var v=obj.transform.GetComponent<UIElementComponent>().exports;
		{
			var v1=new UIButton();
			v1.name="Button_collect";
			v1.init(v[0].obj);
			base.registChild(v1);
			Button_collect=v1;
		}
		{
			var v1=new UIButton();
			v1.name="Button_get";
			v1.init(v[1].obj);
			base.registChild(v1);
			Button_get=v1;
		}
		{
			// The factory is set before init and returns a new UIElement_welcomBack on each call.
			var v1=new UISScrollView<UIElement_welcomBack>();
			v1.setCreateFunc(()=>
			{
				return new UIElement_welcomBack();
			});
			v1.name="sScrollView_item";
			v1.init(v[2].obj);
			base.registChild(v1);
			sScrollView_item=v1;
		}
		{
			var v1=new UIText();
			v1.name="Text_word";
			v1.init(v[3].obj);
			base.registChild(v1);
			Text_word=v1;
		}
		{
			var v1=new UIImage();
			v1.name="Image_arrow1";
			v1.init(v[4].obj);
			base.registChild(v1);
			Image_arrow1=v1;
		}
		{
			var v1=new UIImage();
			v1.name="Image_arrow2";
			v1.init(v[5].obj);
			base.registChild(v1);
			Image_arrow2=v1;
		}
		{
			var v1=new UIText();
			v1.name="Text_st";
			v1.init(v[6].obj);
			base.registChild(v1);
			Text_st=v1;
		}
		{
			var v1=new UIText();
			v1.name="Text_title";
			v1.init(v[7].obj);
			base.registChild(v1);
			Text_title=v1;
		}
		{
			var v1=new UIText();
			v1.name="Text_receive";
			v1.init(v[8].obj);
			base.registChild(v1);
			Text_receive=v1;
		}
		{
			// leftSpine and rightSpine are UISkeletonGraphic wrappers at exports 9 and 10, built
			// like any other child.
			var v1=new UISkeletonGraphic();
			v1.name="leftSpine";
			v1.init(v[9].obj);
			base.registChild(v1);
			leftSpine=v1;
		}
		{
			var v1=new UISkeletonGraphic();
			v1.name="rightSpine";
			v1.init(v[10].obj);
			base.registChild(v1);
			rightSpine=v1;
		}
		{
			var v1=new UIObject();
			v1.name="Content";
			v1.init(v[11].obj);
			base.registChild(v1);
			Content=v1;
		}
		{
			// spineTagert takes the last index, 12, so the exports list needs at least 13 entries.
			var v1=new UIObject();
			v1.name="spineTagert";
			v1.init(v[12].obj);
			base.registChild(v1);
			spineTagert=v1;
		}
	}
}
