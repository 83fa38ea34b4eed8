/*
 * Implements the basic strategy on the shared BaseFakeRandom. It keeps the starting rates and
 * per-step increments for desk cards, spare cards and the fifth spare card, and writes the live
 * values into BaseFakeRandom when they are initialised, stepped or reset. The two deal methods
 * skip null or empty lists and hand the actual card choice to BaseFakeRandom's matching helpers.
 * initFakeRandomRateByType, afterInitAll and dispose do nothing here, and FakeRandomFun2 overrides
 * only the two deal methods.
 */
using GamePlus.utils;
using NCommon;
using ShineEngine;
using UnityEngine;

namespace TriPeaks.Card{
    /// <summary>
    /// 伪随机方法1：简单模式（纯粹伪随机）
    /// </summary>
    public class FakeRandomFun1:FakeRandomInterface{

        // 难度列表数据（初始概率，桌牌步长，手牌步长）
        private int[] curFakeRandomFunc;
        // 第五手牌概率等数据（初始概率，步长）
        private int[] rate5HandData;
        // 伪随机方法，公用一个
        protected BaseFakeRandom baseFakeRandom;

        public FakeRandomFun1(BaseFakeRandom baseFakeRandom){
            this.baseFakeRandom = baseFakeRandom;
        }

        public void initFakeRandomRateByType(){
        }

        public void changeFakeByRandomType(int dailyRateAdd) {
            // Needs at least four entries. The daily add raises both the starting hand rate and
            // the hand step, e.g. 20 and 5 with an add of 8 become 28 and 13, so it must run
            // before initFakeRate to reach the live hand rate.
            if (curFakeRandomFunc != null && curFakeRandomFunc.Length > 3){
                curFakeRandomFunc[2] += dailyRateAdd;
                curFakeRandomFunc[3] += dailyRateAdd;
                baseFakeRandom.print("========= 手牌伪随机概率和步长变化为 ========= "+curFakeRandomFunc[2]+","+curFakeRandomFunc[3]);
            } else {
                baseFakeRandom.print("========= 数据错 =========");
            }
        }
        /// <summary>
        /// The index use gives this layout: [0] starting desk rate, [1] desk step, [2] starting
        /// hand rate, [3] hand step. initFakeRate copies [0] and [2], the update methods add [1] or
        /// [3], and the reset methods restore [0] or [2].
        /// </summary>
        public void initFakeRate() {
            baseFakeRandom.curFakeDesktop = curFakeRandomFunc[0];
            baseFakeRandom.curFakeHand = curFakeRandomFunc[2];
        }
        public void updateFakeRateDesktop() {
            baseFakeRandom.curFakeDesktop += curFakeRandomFunc[1];
        }
        public void resetFakeRateDesktop() {
            baseFakeRandom.curFakeDesktop = curFakeRandomFunc[0];
        }
        public void updateFakeRateHand() {
            baseFakeRandom.curFakeHand += curFakeRandomFunc[3];
        }
        public void resetFakeRateHand() {
            baseFakeRandom.curFakeHand = curFakeRandomFunc[2];
        }
        
        /// <summary>
        /// Virtual so that FakeRandomFun2 can replace the desk matching; this version does not use
        /// the flags or the desk percent.
        /// </summary>
        public virtual void initNumValueFakeRandomForDesktop(SList<CardNumNode> list,bool hasBackDeskNumCard, float deskPercent, bool streakNotMatch){
            if (list == null || list.Count == 0) {
                return;
            }
            baseFakeRandom.print("桌面牌1：伪随机概率（原匹配算法） ： "+baseFakeRandom.curFakeDesktop);
            baseFakeRandom.deskFindMatchRandom("桌面牌1",list);
        }

        public virtual void initNumValueFakeRandomForHand(SList<CardNumNode> list,bool hasBackDeskNumCard, float deskPercent){
            if (list == null || list.Count == 0) {
                return;
            }
            baseFakeRandom.print("手牌1：伪随机概率 ： "+baseFakeRandom.curFakeHand);
            baseFakeRandom.spareFindMatchNoMatch("手牌1",list);
        }

        public void fakeRandomForMoreSpare(SList<CardNumNode> list,bool hasBackDeskNumCard, float deskPercent){
            baseFakeRandom.fakeRandomMoreCardCommon(list);
        }
        
        public void initRate5HandData(){
            // add5Rate is read as pairs of starting rate and step, one pair per user type; with
            // fewer than two entries nothing is set and rate5HandData keeps its earlier value.
            if (baseFakeRandom.config.add5Rate.Length < 2) {
                return;
            }
            int curPos = 0;
            // A user type falls back to the first pair when the array is too short for its own
            // pair, e.g. with six entries type 3 uses [4],[5] but type 4 uses [0],[1]; unknown
            // types also use [0],[1].
            switch (baseFakeRandom.userType) {
				case 1://总体用户
                    curPos = 0;
                    break;
                case 2://5级以下用户,6.2.0增加这个第五手牌亮的概率
                    curPos = baseFakeRandom.config.add5Rate.Length <= 3 ? 0 : 2;  
                    break;
                case 3://20级以下用户
                    curPos = baseFakeRandom.config.add5Rate.Length <= 5 ? 0 : 4;
                    break;
                case 4://20级以上用户
                    curPos = baseFakeRandom.config.add5Rate.Length <= 7 ? 0 : 6;
                    break;
            }
            rate5HandData = new[] {baseFakeRandom.config.add5Rate[curPos + 0], baseFakeRandom.config.add5Rate[curPos + 1]};
            baseFakeRandom.curRate5Hand = rate5HandData[0];
            
        }
        /// <summary>
        /// Reset restores the starting fifth-card rate, and update adds the step to it.
        /// </summary>
        public void reset5HandRate() {
            baseFakeRandom.curRate5Hand = rate5HandData[0];
        }

        public void update5HandRate() {
            baseFakeRandom.curRate5Hand += rate5HandData[1];
        }

        public void afterInitAll(){
        }

        public void dispose(){

        }
    }
}
