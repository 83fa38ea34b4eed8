/*
 * Tracks activity-task progress during a level. InitActivityTaskData builds taskData from the
 * current task configs once several gates pass. CheckRefreshTask is then called per card and,
 * behind the same gates, lets CheckTask compare the quest's progress with doIndex. At each step it
 * shows a tip and updates the collect view.
 */
using TriPeaks.Card;

public class GameActivityTaskPart
{
    private CardSceneBase _scene;

    public HPlayer hme
    {
        get { return HGameC.player; }
    }

    private CardTestCase _cardTestCase;

    private GameActivityTaskData taskData;

    public void Init(CardTestCase cardTestCase)
    {
        _scene = HGameC.card.GetCardSceneBase();
    }

    public void InitActivityTaskData()
    {
        // Battle-end data is cleared first; any failed gate below returns without building
        // taskData.
        HGameC.player.activityTask.ClearTaskBattleEndData();
        _scene = HGameC.card.GetCardSceneBase();
        if (!hme.hsystem.checkOnline())
        {
            return;
        }
        if (!hme.activityTask.IsActivityOpen())
        {
            return;
        }
        if (_scene == null)
        {
            return;
        }
        if (_scene.getGMapLevelConfig().useType != 1)
        {
            return;
        }

        ActivityTaskData taskData = hme.activityTask.GetCurDataByFunID();
        int functionId = hme.activityTask.GetFunctionId();
        if (taskData.currSubId <= 0)
        {
            return;
        }
        this.taskData = new GameActivityTaskData();

        int taskId = 0;
        GActivityTaskItemConfig config = GActivityTaskItemConfig.getG(functionId, taskData.currParentId);
        GActivityTaskSubItemConfig subConfig = GActivityTaskSubItemConfig.getG(taskData.currParentId, taskData.currSubId);
        taskId = config.taskID;
        this.taskData.doIndex = 0;
        // The target comes from the sub-task's needNum, while doIndex counts progress up from 0.
        this.taskData.neexIndex = subConfig.needNum;
        this.taskData.functionId = functionId;
        this.taskData.taskId = taskId;
        this.taskData.config = config;
    }

    public class GameActivityTaskData
    {
        public int functionId;
        public int doIndex;
        public int neexIndex;
        public int taskId;
        public GActivityTaskItemConfig config;
    }
    public void CheckRefreshTask(CardBaseNode node)
    {
        if (!hme.hsystem.checkOnline())
        {
            return;
        }

        // CheckTask does nothing if taskData was never built.
        if (_scene == null)
        {
            return;
        }
        if (_scene.getGMapLevelConfig().useType != 1)
        {
            return;
        }

        if (hme.activityTask.IsActivityOpen())
        {
            CheckTask(node);
        }
    }


    public void CheckTask(CardBaseNode node)
    {
        if (taskData != null)
        {
            int taskId = taskData.taskId;
            GTaskData data = hme.hquest.checkGameLevelTask(taskId, _scene.getCardCardDataUtil().gameOpretaDatas);
            // Advances by at most one per call: the task must be incomplete, args1 not positive,
            // and num ahead of doIndex, so a jump in num from 0 to 2 needs two calls.
            if (data.isComplete() == false
                && data.args1 <= 0
                && data.num > taskData.doIndex)
            {
                node.PlayMoveTip("x1", taskData.config.icon);
                taskData.doIndex++;
                HGameC.player.activityTask.AddTaskBattleEndData();
                _scene.GetGameInner().GameInnerCollectView.SetActivityTaskActive(true, taskData.config.icon, taskData.doIndex);
            }
        }
    }

}
