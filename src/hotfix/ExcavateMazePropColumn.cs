/*
 * Runs the column-clear prop. ExecuteAction collects the cells above and below the prop's cell and
 * plays the prop's intro on an ExcavateMazePropView. From the intro callback it starts the beam
 * effect and both item animations together. Two flags record when the upper and lower animations
 * are done, and only then does it run the barrier step, show rewards, clear isAction and end the
 * action.
 */
using ShineEngine;
using UnityEngine;

namespace hotfix
{
	public class ExcavateMazePropColumn : ExcavateMazePropBase
	{
		/// <summary>
		/// Action data: x and y place the prop, id picks its config, list holds the affected items
		/// and funcId goes to the reward refresh.
		/// </summary>
		private ExcavateMazePropBaseAction arg;

        /// <summary>
        /// Set when that side's item animation reports back, or set at once when that side has no
        /// cells.
        /// </summary>
        private bool topFinish = false;
		private bool bottomFinish = false;

		private SList<ExcavateMazeItemData> topList;
		private SList<ExcavateMazeItemData> bottomList;

		private ExcavateMazeItem item;

		private ExcavateMazePropView PropView;

		public ExcavateMazePropColumn(ExcavateMazePropBaseAction data)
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

			this.topList = GetTopList();
			this.bottomList = GetBottomList();

			// The prop view is placed at the prop cell's world position.
			this.PropView = HGameUI.excavateMaze.GetPropSkill(this.arg.id, this.item.element.transform.position);
			this.PropView.ShowColumnProp(this.arg.id, () =>
			{
				this.PlayTopBottomAnim();
				this.PlayTopBottomListAnim();
			});
		}

		private void PlayTopBottomAnim()
		{
			float flySpeed = 0.1f;
			Vector3 vTop = Vector3.zero;
			float topdt = 0;
			if (topList.Count > 0)
			{
				// The upper end is the cell at x 0 with the same y, and the lower end is the cell
				// at xMax - 1.
				vTop = Singleton<ExcavateMazeControl>.Instance.GetItemByPos(0, this.arg.y).element.transform.position;
				// Fly time is 0.1 per cell, so 4 cells give 0.4.
				topdt = topList.Count * flySpeed;
			}

			Vector3 vBottom = Vector3.zero;
			float bottomdt = 0;
			if (bottomList.Count > 0)
			{
				vBottom = Singleton<ExcavateMazeControl>.Instance.GetItemByPos(Singleton<ExcavateMazeControl>.Instance.xMax - 1, this.arg.y).element.transform.position;
				bottomdt = bottomList.Count * flySpeed;
			}

			PropView.PlayColumnEffect(vTop, vBottom, topdt, bottomdt, () => {
				PropView.SetActive(false);
			});
		}

		private void PlayTopBottomListAnim()
        {
			if (topList.Count > 0)
            {
				HGameUI.excavateMaze.ItemView.SwitchItemPropAction(topList.toNatureList(), this.arg.id, () =>
				{
					topFinish = true;
					CheckAllListFinish();
				}, 0.1f);
			}
            else
            {
				// Marking an empty side done at once lets the other side's callback complete the
				// pair on its own.
				topFinish = true;
			}

			if (bottomList.Count > 0)
			{
				HGameUI.excavateMaze.ItemView.SwitchItemPropAction(bottomList.toNatureList(), this.arg.id, () =>
				{
					bottomFinish = true;
					CheckAllListFinish();
				}, 0.2f);
			}
			else
			{
				bottomFinish = true;
			}
		}

		private void CheckAllListFinish()
        {
			if (this.topFinish && this.bottomFinish)
			{
				// After the barrier step the reward list is shown, and only then is isAction
				// cleared on every listed item before ActionOver.
				Singleton<ExcavateMazeControl>.Instance.BarrierAction(null, () =>
                {
                    Singleton<ExcavateMazeControl>.Instance.ShowRewardList(() => {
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

        private SList<ExcavateMazeItemData> GetTopList()
        {
			SList<ExcavateMazeItemData> list = new SList<ExcavateMazeItemData>();
			if (this.arg.x < 0)
            {
				return list;
            }

            // Counts down from arg.x to 0 and keeps the prop's own cell, so arg.x 2 gives x 2, 1
            // and 0.
            for (int i = this.arg.x; i >= 0; i--)
            {
				ExcavateMazeItemData data = Singleton<ExcavateMazeControl>.Instance.GetDataByPos(i, this.arg.y);
				list.add(data);
			}
			return list;
        }

		private SList<ExcavateMazeItemData> GetBottomList()
        {
			SList<ExcavateMazeItemData> list = new SList<ExcavateMazeItemData>();
			if (this.arg.x > Singleton<ExcavateMazeControl>.Instance.xMax)
			{
				return list;
			}
			// Leaves out the prop's own cell, so arg.x 2 with xMax 5 gives x 3 and 4.
			for (int i = this.arg.x; i < Singleton<ExcavateMazeControl>.Instance.xMax; i++)
			{
				if(i != this.arg.x)
				{
					ExcavateMazeItemData data = Singleton<ExcavateMazeControl>.Instance.GetDataByPos(i, this.arg.y);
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
