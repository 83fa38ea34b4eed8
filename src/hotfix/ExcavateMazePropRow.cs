/*
 * Runs the row-clear prop. It gathers the cells to the left and right of the prop's cell and plays
 * the row intro. From the intro callback it starts the beam and both item animations at the same
 * time. leftFinish and rightFinish hold back the ending until both sides are done.
 */
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;

namespace hotfix {
	public class ExcavateMazePropRow : ExcavateMazePropBase
	{
		/// <summary>
		/// Action data: x and y locate the prop, id selects its config, list holds the items it
		/// touches and funcId is passed to the reward refresh.
		/// </summary>
		private ExcavateMazePropBaseAction arg;

		/// <summary>
		/// Each flag is set when its side's item animation calls back, or straight away if that
		/// side is empty.
		/// </summary>
		private bool leftFinish = false;
		private bool rightFinish = false;

		private SList<ExcavateMazeItemData> leftList;
		private SList<ExcavateMazeItemData> rightList;

		private ExcavateMazeItem item;

		private ExcavateMazePropView PropView;

		public ExcavateMazePropRow(ExcavateMazePropBaseAction data)
		{
			this.arg = data;
		}

		public override void UpdateView(int stpe)
		{

		}

		public override void ExecuteAction()
		{
			this.item = Singleton<ExcavateMazeControl>.Instance.GetItemByPos(this.arg.x, this.arg.y);
			var itemData = Singleton<ExcavateMazeControl>.Instance.GetDataByPos(this.arg.x, this.arg.y);

			for (int i = 0; i < this.arg.list.Count; i++)
			{
				this.arg.list[i].Init();
			}

			this.leftList = GetLeftList();
			this.rightList = GetRightList();

			// The intro plays at the prop cell's world position, and its callback starts the beam
			// and the item animations together.
			this.PropView = HGameUI.excavateMaze.GetPropSkill(this.arg.id, this.item.element.transform.position);
			this.PropView.ShowRowProp(this.arg.id, () =>
			{
				this.PlayLeftRightAnim();
				this.PlayLeftRightListAnim();
			});
		}

		private void PlayLeftRightAnim()
		{
			float flySpeed = 0.1f;
			Vector3 vLeft = Vector3.zero;
			float leftdt = 0;
			if (leftList.Count > 0)
			{
				// The left end is the cell at y 0 on the same x, and the right end is the cell at
				// yMax - 1. Each side gets 0.1 per cell, so 6 cells give 0.6.
				vLeft = Singleton<ExcavateMazeControl>.Instance.GetItemByPos(this.arg.x, 0).element.transform.position;
				leftdt = leftList.Count * flySpeed;
			}

			Vector3 vRight = Vector3.zero;
			float rightdt = 0;
			if (rightList.Count > 0)
			{
				vRight = Singleton<ExcavateMazeControl>.Instance.GetItemByPos(this.arg.x, Singleton<ExcavateMazeControl>.Instance.yMax - 1).element.transform.position;
				rightdt = rightList.Count * flySpeed;
			}

			PropView.PlayRowEffect(vLeft, vRight, leftdt, rightdt, () => {
				PropView.SetActive(false);
			});
		}

        private void PlayLeftRightListAnim()
        {
			if (leftList.Count > 0)
            {
				HGameUI.excavateMaze.ItemView.SwitchItemPropAction(leftList.toNatureList(), this.arg.id, () => {
					leftFinish = true;
					CheckAllListFinish();
				}, 0.1f);
			}else
            {
				// An empty left side counts as finished right away, so the right side's callback
				// alone can end the action.
				leftFinish = true;
			}

			if (rightList.Count > 0)
			{
				HGameUI.excavateMaze.ItemView.SwitchItemPropAction(rightList.toNatureList(), this.arg.id, () => {
					rightFinish = true;
					CheckAllListFinish();
				}, 0.2f);
			}
			else
            {
				rightFinish = true;
			}
			
		}

		private void CheckAllListFinish()
		{
			if (this.leftFinish && this.rightFinish)
            {
				// Runs only when both flags are set. It does the barrier step, then the reward
				// list, then the refresh for funcId, the isAction reset on each listed item and
				// ActionOver.
				Singleton<ExcavateMazeControl>.Instance.BarrierAction(null, () =>
				{
					Singleton<ExcavateMazeControl>.Instance.ShowRewardList(() =>
					{
						hme.excavateMaze.RefreshRewardUpdate(arg.funcId);
						for (int i = 0; i < this.arg.list.Count; i++)
						{
							this.arg.list[i].isAction = false;
						}
						ActionOver();
					});
				});
            }
        }

        private SList<ExcavateMazeItemData> GetLeftList()
        {
			SList<ExcavateMazeItemData> list = new SList<ExcavateMazeItemData>();
			if (this.arg.y < 0)
			{
				return list;
			}

			// Counts down from arg.y to 0 and keeps the prop's own cell, so arg.y 3 gives y 3, 2,
			// 1 and 0.
			for (int i = this.arg.y; i >= 0; i--)
			{
				ExcavateMazeItemData data = Singleton<ExcavateMazeControl>.Instance.GetDataByPos(this.arg.x, i);
				list.add(data);
			}
			return list;
		}

		private SList<ExcavateMazeItemData> GetRightList()
		{
			SList<ExcavateMazeItemData> list = new SList<ExcavateMazeItemData>();
			if (this.arg.y > Singleton<ExcavateMazeControl>.Instance.yMax)
			{
				return list;
			}
			for (int i = this.arg.y; i < Singleton<ExcavateMazeControl>.Instance.yMax; i++)
			{
				// Leaves out the prop's own cell, so arg.y 3 with yMax 6 gives y 4 and 5.
				if(i != this.arg.y)
				{
					ExcavateMazeItemData data = Singleton<ExcavateMazeControl>.Instance.GetDataByPos(this.arg.x, i);
					list.add(data);
				}
			}
			return list;
        }

        public override void ActionOver()
        {
            base.ActionOver();
        }

    }
}
