/*
 * Result objects that the tool passes to the main control's hint and eliminate handlers. A hint
 * carries several tiles, each with its slot insert index, while an eliminate result carries one
 * tile. Both carry EliminateEndIndex and the removed ids, and ToString builds log text from them.
 */
using System.Collections.Generic;
using System.Text;

namespace hotfix
{
    public class ThreeClearHintResult
    {
        public List<ThreeClearSelectItem> SelectList;
        /// <summary>
        /// -1 means no triple was completed. Otherwise it is the last slot index of the removed
        /// triple, and the control counts back ClearCount slots from it.
        /// </summary>
        public int EliminateEndIndex = -1;
        public List<int> EliminateList;
        
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("提示--select:");
            for (int i = 0; i < SelectList.Count; i++)
            {
                ThreeClearSelectItem item = SelectList[i];
                sb.Append(item.Id + ":" + item.InsertIndex + ",");
            }

            // EliminateList is read only when EliminateEndIndex is set, so it can be null
            // otherwise.
            if (EliminateEndIndex > -1)
            {
                sb.Append( ",EliminateEndIndex:" + EliminateEndIndex);
                sb.Append(",EliminateList:");
                for (int i = 0; i < EliminateList.Count; i++)
                {
                    sb.Append( "," + EliminateList[i]);
                }
            }
            return sb.ToString();
        }
    }
    
    public class ThreeClearEliminateResult
    {
        public int Id;
        public int InsertIndex;
        public int EliminateEndIndex = -1;
        public List<int> EliminateList;
        
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            
            sb.Append("消除桌面--");
            sb.Append("Id:" + Id);
            sb.Append(",InsertIndex:" + InsertIndex);
            if (EliminateEndIndex > -1)
            {
                sb.Append( ",EliminateEndIndex:" + EliminateEndIndex);
                sb.Append(",EliminateList:");
                for (int i = 0; i < EliminateList.Count; i++)
                {
                    sb.Append( "," + EliminateList[i]);
                }
            }

            return sb.ToString();
        }
    }
}
