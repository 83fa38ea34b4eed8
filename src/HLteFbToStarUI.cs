/*
 * Shows a popup listing the items in the player's function-building compensation map, next to a
 * star amount passed in the show arguments. init wires both buttons to hide, binds
 * UpdateFunctionBuildingList as the per-row renderer of the list, and registers a star column in
 * the resource bar, keeping its handle in _starHashCode. onEnter copies the map into _buildList,
 * fills the texts and sets the star column. dispose releases the resource tool.
 */
using ShineEngine;
using src.game.view.tool;

public class HLteFbToStarUI:HGameUIBase
{
	public HPlayer hme=HGameC.player;
	
	private UIModel_lteFbToStarUI _model;
	
	private ResourceColumnShowTool _resourceColumnShowTool;

	private int _starHashCode;
	
	/// <summary>
	/// Reused across openings; onEnter clears it before refilling so rows from an earlier opening
	/// don't accumulate.
	/// </summary>
	private readonly SList<BuildNum> _buildList=new SList<BuildNum>();
	
	private class BuildNum
	{
		public int ItemId;
		public int Num;
	}

	protected override UIModel createModel()
	{
		return _model=new UIModel_lteFbToStarUI();
	}

	protected override void init()
	{
		base.init();
		_model.Button_close.click = this.hide;
		_model.Button_ok.click = this.hide;
		_model.buildingList.setDataAction(UpdateFunctionBuildingList);
		
		_resourceColumnShowTool = new ResourceColumnShowTool(_model.commonResourceColumn.gameObject);
		_starHashCode = _resourceColumnShowTool.AddResourceByCurrencyType(ECurrencyType.Star, ()=>{} );
	}

	protected override void dispose()
	{
		base.dispose();
		_resourceColumnShowTool.Dispose();
		_resourceColumnShowTool = null;
	}

	protected override void onEnter()
	{
		base.onEnter();
		IntIntMap buildList=hme.functionBuildingLevelUP.CompensateItemNumMap;
		// With an empty compensation map there is nothing to list, so the popup closes at once.
		if(buildList.Count<=0)
		{
			hide();
			return;
		}

		if (_showArgs is { Length: > 0 } && _showArgs[0] is DIntData data)
		{
			int currencyNum = data.value;
			
			_buildList.clear();
			buildList.forEach((itemId, num) =>
			{
				_buildList.add(new BuildNum(){ItemId = itemId,Num = num});	
			});

			_model.buildingList.setDataList(_buildList);
			
			_model.Text_star.setString($"x{currencyNum}");
			_model.Text_work.setString(GTextEnum.Resident_desc_18);

			TimeDriver.instance.callLater(()=>
			{
				// Shows the balance minus the granted amount, e.g. 500 stars with currencyNum 120
				// shows 380; this is set inside the callLater callback rather than immediately.
				_resourceColumnShowTool.ForceSetItemNum(_starHashCode,hme.hrole.getCurrency(ECurrencyType.Star)-currencyNum);	
			});
		}
		else
		{
			hide();
		}
	}

	private void UpdateFunctionBuildingList(UIElement_lteFbToStarItem element, object obj)
	{
		// A row whose data isn't a BuildNum is left unchanged.
		if (obj is not BuildNum buildNum)
		{
			return;
		}
		ItemConfig itemConfig = GItemConfig.getG(buildNum.ItemId);
		element.itemCommon3.Image_item.load(itemConfig.icon);
		element.itemCommon3.downText.setText($"x{buildNum.Num}");
	}

	protected override void onExit()
	{
		base.onExit();
	}
}
