/*
 * Opens one multi-core questionnaire, only in the main hall and outside the MainGame and Loading
 * states.
 */
using ShineEngine;
using Tripeaks.Utils;

public class WinPopMultiCoreQuestionnaire:WinPopBase
{
    public override void execute()
    {
        if (!HGameC.player.hscene.isMainHall())
        {
            return;
        }

        if (GameStateMachine.Instance.CurrentState==GameState.MainGame
        || GameStateMachine.Instance.CurrentState==GameState.Loading)
        {
            return;
        }

        int functionId = 0;

        // Every config entry is visited, and functionId keeps the last matching key with a
        // non-empty questionnaire URL. A match whose key is 0 or below counts as no match.
        GMultiCoreMainConfig.getGDic().forEach((key, value) =>
        {
            if (HGameC.player.multiCore.CanJoinQuestionnaire(key) && !string.IsNullOrEmpty(value.questionnaireUrl))
            {
                functionId = key;
            }
        });
        
        if (functionId > 0) 
        {
            HGameC.player.hscene.addSwitchAction(()=>
                {
                    HGameUI.multiCoreQuestionnaire.Open(false,functionId);
                },
                () =>
                {
                    // This callback is true only while the questionnaire window and every float
                    // window are closed.
                    return !HGameUI.multiCoreQuestionnaire.isShow && !WinManager.Instance.HaveFloatWindow();
                });
        }
    }
}
