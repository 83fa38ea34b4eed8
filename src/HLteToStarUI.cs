/*
 * Shows a popup with a MayaGem amount and a star amount passed as the first two show arguments,
 * plus a resource bar with one column for each currency. init wires both buttons to hide and
 * registers the two columns, keeping their handles. onEnter fills the texts and sets both columns,
 * or hides the popup when the arguments don't match.
 */
using ShineEngine;
using src.game.view.tool;

public class HLteToStarUI:HGameUIBase
{
	public HPlayer hme=HGameC.player;
	
	private UIModel_lteToStarUI _model;
	
	private ResourceColumnShowTool _resourceColumnShowTool;

	private int _starHashCode;
	private int _lteHashCode;
	
	protected override UIModel createModel()
	{
		return _model=new UIModel_lteToStarUI();
	}

	protected override void init()
	{
		base.init();
		_model.Button_close.click = this.hide;
		_model.Button_ok.click = this.hide;
		
		_resourceColumnShowTool = new ResourceColumnShowTool(_model.commonResourceColumn.gameObject);
		_starHashCode = _resourceColumnShowTool.AddResourceByCurrencyType(ECurrencyType.Star, ()=>{} );
		_lteHashCode = _resourceColumnShowTool.AddResourceByCurrencyType(ECurrencyType.MayaGem, ()=>{} );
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
		int star, lteCurrency;
		// Needs at least two int arguments: index 0 is the MayaGem amount and index 1 the star
		// amount; anything else hides the popup.
		if (_showArgs is { Length: > 1 } && _showArgs[0] is int lte && _showArgs[1] is int x)
		{
			lteCurrency = lte;
			star = x;
			_model.Text_lte.setString($"x{lteCurrency}");
			_model.Text_star.setString($"x{star}");
			_model.Text_work.setString(GTextEnum.LTE_new_desc_8);
			
			TimeDriver.instance.callLater(()=>
			{
				// The star column shows the balance minus the star amount, while the MayaGem
				// column shows the passed amount itself rather than a balance.
				_resourceColumnShowTool.ForceSetItemNum(_starHashCode,hme.hrole.getCurrency(ECurrencyType.Star)-star);	
				_resourceColumnShowTool.ForceSetItemNum(_lteHashCode,lteCurrency);	
			});
		}
		else
		{
			hide();
		}
	}

	protected override void onExit()
	{
		base.onExit();
	}
}
