using ShineEngine;

namespace TriPeaks.Card
{
	/// <summary>
	/// A way of dealing card numbers that steers the game's difficulty; each FakeRandomFun is one.
	/// </summary>
	public interface FakeRandomInterface
	{
		/// <summary>Sets the rates by the kind of fake random of the level.</summary>
		void initFakeRandomRateByType();

		/// <summary>Changes the rates by the day's rate added.</summary>
		void changeFakeByRandomType(int dailyRateAdd);

		/// <summary>Sets the rates at the start of the level.</summary>
		void initFakeRate();

		/// <summary>Updates the rate of the desktop cards.</summary>
		void updateFakeRateDesktop();

		/// <summary>Resets the rate of the desktop cards.</summary>
		void resetFakeRateDesktop();

		/// <summary>Updates the rate of the hand cards.</summary>
		void updateFakeRateHand();

		/// <summary>Resets the rate of the hand cards.</summary>
		void resetFakeRateHand();

		/// <summary>Deals the numbers of the desktop cards.</summary>
		void initNumValueFakeRandomForDesktop(SList<CardNumNode> list, bool hasBackDeskNumCard, float deskPercent, bool streakNotMatch);

		/// <summary>Deals the numbers of the hand cards.</summary>
		void initNumValueFakeRandomForHand(SList<CardNumNode> list, bool hasBackDeskNumCard, float deskPercent);

		/// <summary>Deals the numbers of extra spare cards.</summary>
		void fakeRandomForMoreSpare(SList<CardNumNode> list, bool hasBackDeskNumCard, float deskPercent);

		/// <summary>Sets up the rates of the fifth hand.</summary>
		void initRate5HandData();

		/// <summary>Resets the rate of the fifth hand.</summary>
		void reset5HandRate();

		/// <summary>Updates the rate of the fifth hand.</summary>
		void update5HandRate();

		/// <summary>Runs once everything is set up.</summary>
		void afterInitAll();

		/// <summary>Releases what the dealer holds.</summary>
		void dispose();
	}
}
