namespace TriPeaks.EnumDeclare
{
	/// <summary>
	/// Card suits. A card number 0..51 has the suit Suit + number / 13, so the four suits are 53..56;
	/// the other names of each suit (written in several spellings by the callers) share its value.
	/// </summary>
	public enum CardSuit
	{
		/// <summary>No suit.</summary>
		NONE = 0,
		/// <summary>No suit.</summary>
		None = 0,
		/// <summary>No suit chosen yet.</summary>
		SuitNormal = 0,

		/// <summary>The first suit value; card number / 13 is added to it.</summary>
		Suit = 53,

		/// <summary>Hearts (suit 0).</summary>
		HEART = 53,
		/// <summary>Hearts (suit 0).</summary>
		Heart = 53,
		/// <summary>Hearts (suit 0).</summary>
		hearts = 53,
		/// <summary>Hearts (suit 0).</summary>
		红桃 = 53,
		/// <summary>Red, the colour of suit 0 in the four-colour streak.</summary>
		RED = 53,

		/// <summary>Diamonds (suit 1).</summary>
		DIAMOND = 54,
		/// <summary>Diamonds (suit 1).</summary>
		Diamond = 54,
		/// <summary>Diamonds (suit 1).</summary>
		Dia = 54,
		/// <summary>Diamonds (suit 1).</summary>
		diamond = 54,
		/// <summary>Diamonds (suit 1).</summary>
		diamonds = 54,
		/// <summary>Suit 1 under its second name; 红桃 and 黑桃 are the pair the colour checks group together.</summary>
		黑桃 = 54,
		/// <summary>Blue, the colour of suit 1 in the four-colour streak.</summary>
		BLUE = 54,

		/// <summary>Spades (suit 2).</summary>
		SPADE = 55,
		/// <summary>Spades (suit 2).</summary>
		Spade = 55,
		/// <summary>Spades (suit 2).</summary>
		spade = 55,
		/// <summary>Spades (suit 2).</summary>
		spades = 55,
		/// <summary>Suit 2 under its second name; turning it over (number - 26) gives 红桃.</summary>
		方块 = 55,
		/// <summary>Black, the colour of suit 2 in the four-colour streak.</summary>
		BLACK = 55,

		/// <summary>Clubs (suit 3).</summary>
		CLUB = 56,
		/// <summary>Clubs (suit 3).</summary>
		Club = 56,
		/// <summary>Clubs (suit 3).</summary>
		club = 56,
		/// <summary>Clubs (suit 3).</summary>
		clubs = 56,
		/// <summary>Suit 3 under its second name; turning it over (number - 26) gives 黑桃.</summary>
		梅花 = 56,
		/// <summary>Orange, the colour of suit 3 in the four-colour streak.</summary>
		ORANGE = 56,

		/// <summary>A magic card, which has no suit of the four.</summary>
		MAGICCARD = 57
	}
}
