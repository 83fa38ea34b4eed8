namespace TriPeaks.EnumDeclare
{
	/// <summary>
	/// Card-table props: the use types of the props (the keys of GamePropPart.useOneProp and
	/// getUsePropTimes, an item's useActions[0][0]) and the show type of the pre-level props (an
	/// item's prePropShowType).
	/// </summary>
	public static class PropType
	{
		/// <summary>The show type of the props offered at the level start (the code shows no number for it).</summary>
		public const int Start = 1;

		/// <summary>The wild card (CardPropWild; GamePropPart.endUseProp(100) ends it).</summary>
		public const int Wild = 100;

		/// <summary>Five more cards (CardPropAddSpare; PropEnum.END_AD_REVOME).</summary>
		public const int AddFiveCard = 111;

		/// <summary>One step back (CardPropUndo).</summary>
		public const int BackOne = 120;

		/// <summary>Three more cards for an ad (HGameInnerBottomUILogic.AdAddCard).</summary>
		public const int AddThreeCard = 137;

		/// <summary>
		/// The props in use (the keys of GamePropPart.getItemToolStatus).
		/// </summary>
		public static class PropTypeEnum
		{
			/// <summary>The wild card.</summary>
			public const int Wild = PropType.Wild;
		}
	}
}
