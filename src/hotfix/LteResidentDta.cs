/*
 * Serializable records for residents, their tasks, selected resident-task pairs and task rewards.
 * Each type has a parameterless constructor that fills ids and values with -1 and states with
 * None, plus a constructor that sets every field directly.
 */
namespace Hotfix
{
    /// <summary>
    /// Marks the class so its public fields can be serialized.
    /// </summary>
    [System.Serializable]
    public class LteResidentSelectedResidentData
    {
        public int _id;
        /// <summary>
        /// Task tied to the selected resident. Default is -1.
        /// </summary>
        public int _taskId;

        public LteResidentSelectedResidentData() 
        {
            _id = -1;
            _taskId = -1;
        }

        public LteResidentSelectedResidentData(int id,int taskId)
        {
            _id = id;
            _taskId = taskId;
        }
    }

    [System.Serializable]
    public class LteResidentTaskDta
    {
        public int _id;
        /// <summary>
        /// Task state. The parameterless constructor sets it to None.
        /// </summary>
        public LteResidentTaskState _state;  
        public LteResidentTaskDta()
        {
            _id = -1;
            _state = LteResidentTaskState.None;
        }

        public LteResidentTaskDta(int id, LteResidentTaskState state)
        {
            _id = id;
            _state = state;
        }   
    }

    [System.Serializable]
    public class LteResidentDta
    {
        public int _id;
        public LteResidentState _state;

        public LteResidentDta()
        {
            _id = -1;
            _state = LteResidentState.None;
        }

        public LteResidentDta(int id, LteResidentState state)
        {
            _id = id;
            _state = state;
        }
    }


    [System.Serializable]
    public class LteResidentTaskReward
    {
        public int _taskId;
        public int _itemId;
        /// <summary>
        /// Float amount for the reward item. It also defaults to -1 in the parameterless
        /// constructor.
        /// </summary>
        public float _itemsValue;

        public LteResidentTaskReward()
        {
            _taskId = -1;
            _itemId = -1;
            _itemsValue = -1;
        }

        public LteResidentTaskReward(int taskId, int itemId, float itemsValue)
        {
            _taskId = taskId;
            _itemId = itemId;
            _itemsValue = itemsValue;
        }
    }
}
