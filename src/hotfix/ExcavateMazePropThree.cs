/*
 * Runs the three-by-three bomb prop. It initialises every item in the action's list and shows the
 * bomb intro at the prop's cell. It then plays the explosion and animates all listed items at once
 * with no delay. When that animation reports back, it runs the barrier step, shows rewards, clears
 * isAction on the items and ends the action.
 */
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;

namespace hotfix {
	public class ExcavateMazePropThree : ExcavateMazePropBase
	{
		private ExcavateMazePropBaseAction arg;
		private ExcavateMazeItem item;
		private ExcavateMazePropView PropView;

		public ExcavateMazePropThree(ExcavateMazePropBaseAction data)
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
				ExcavateMazeItemData data = this.arg.list[i];
				data.Init();
			}

			this.PropView = HGameUI.excavateMaze.GetPropSkill(this.arg.id, item.element.transform.position);
			// The steps chain through callbacks: intro, then explosion, then item animation, then
			// the finishing step.
			this.PropView.ShowBoomThreeProp(this.arg.id, PlayBoomThreeEffect);
		}

		private void PlayBoomThreeEffect()
		{
			this.PropView.ShowBoomThreeEffect(PlayBoomThreeListAnim);
		}

		private void PlayBoomThreeListAnim()
		{
			HGameUI.excavateMaze.ItemView.SwitchItemPropAction(this.arg.list.toNatureList(), this.arg.id, () =>
			{
				CheckAllListFinish();
            }, 0f);
		}

		private void CheckAllListFinish()
		{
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

        private SList<ExcavateMazeItemData> GetList(SList<ExcavateMazeItemData> list)
        {
			// Sorts arg.list in place. Items with barrierId above 0 come first, ordered by their
			// barrier config's sort value from low to high, and items without a barrier follow
			// them.
			this.arg.list.sort((a, b) =>
			{
				if (a.barrierId > 0 && b.barrierId > 0)
				{
					var barrierA = GExcavateMazeBarrierConfig.getG(a.barrierId);
					var barrierB = GExcavateMazeBarrierConfig.getG(b.barrierId);
					if(barrierA.sort <= barrierB.sort)
                    {
						return -1;
                    }else
                    {
						return 1;
                    }
                }else if(a.barrierId > 0 && b.barrierId <= 0)
                {
					return -1;
                }else if (a.barrierId <= 0 && b.barrierId > 0)
                {
					return 1;
                }
				return 0;
			});
			return this.arg.list;
        }

		public override void ActionOver()
		{
			base.ActionOver();
		}
	}
}
