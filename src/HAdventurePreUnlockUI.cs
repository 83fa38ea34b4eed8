/*
 * Shows a preview for a fun event passed as an int id in the first show argument. The event's
 * first function argument is used as the adventure id, which picks the background, and the event's
 * unlock level fills the description. It also clears the adventure's first-open flag and refreshes
 * the pre-unlock red point; any missing argument or unknown event closes the window instead.
 */
using System.Linq;
using ShineEngine;

public class HAdventurePreUnlockUI:HGameUIBase
{
	public HPlayer hme=HGameC.player;
	private UIModel_adventurePreUnlockUI _model;

	protected override UIModel createModel()
	{
		return _model=new UIModel_adventurePreUnlockUI();
	}


	protected override void init()
	{
		base.init();
		
		_model.Button_close.click=hide;
		
		_model.Button_go.click=()=> {
			hme.hrole.enterMainLevel();
		};
	}

	protected override void onEnter()
	{
		base.onEnter();

		if (_showArgs != null && _showArgs.Length > 0)
		{
			if (_showArgs[0] is int arg0)
			{
				int id = arg0;
				var funEvent = GFunEventItemConfig.getG(id);
				if (funEvent != null)
				{
					int adventureId = funEvent.functionArgs[0];
					var config= GAdventureMainConfig.getG(adventureId);
					// A missing adventure config leaves the background unchanged but the rest
					// still runs.
					if (config != null)
					{
						_model.Image_bg.load(config.preUnlockBackground);
					}
					
					// The first unlock entry whose leading value is 2 supplies the level from its
					// second element, so {2, 15} shows 15.
					var array = funEvent?.unlockArgs.FirstOrDefault(a => a[0] == 2);
					if (array != null && array.Length > 1)
					{
						var level = array[1];
						
						_model.Text_unlock.setString(string.Format(GTextEnum.EventPreview_descriptive1, level));
					}
					_model.Text_title.setString(GTextEnum.Whatsnew_title);
					hme.funEventGroup.SetPreIsFirstOpen(adventureId,false);
					HGameC.redPoint.refreshOne(HRedPointType.alventurePreUnlock);
					return;
				}
				
			}
		}
		// Reached when arguments are absent, the first one is not an int, or the event id is
		// unknown.
		hide();
	}
}
