// Plain stand-in for the game's server side (the table logic of the game's server extension), on loopback only.
// Hands.cs: the deck and the Teen Patti hand ranking. A card is an index 0..51 into the client's CardList:
// suit = index / 13, and index % 13 is the rank with 0 = ace, 1..9 = two..ten, 10 = jack, 11 = queen, 12 = king.
using System;

public static class Hands
{
	public const int HighCard = 0, Pair = 1, Colour = 2, Sequence = 3, PureSequence = 4, Trail = 5;
	public static readonly string[] Names = { "high card", "pair", "colour", "sequence", "pure sequence", "trail" };

	public static int[] Deck()
	{
		var d = new int[52];
		for (int i = 0; i < 52; i++) d[i] = i;
		Random.Shared.Shuffle(d);
		return d;
	}

	// Ace counts 14.
	static int Value(int card) => card % 13 == 0 ? 14 : card % 13 + 1;

	// A bigger score is a better hand; equal scores tie (suits do not rank).
	public static int Score(int[] cards)
	{
		var v = new[] { Value(cards[0]), Value(cards[1]), Value(cards[2]) };
		Array.Sort(v);
		int a = v[2], b = v[1], c = v[0];
		bool colour = cards[0] / 13 == cards[1] / 13 && cards[1] / 13 == cards[2] / 13;
		// A-K-Q is the highest sequence, A-2-3 the next, then K-Q-J down to 4-3-2.
		int seq = a == 14 && b == 3 && c == 2 ? 27 : a - b == 1 && b - c == 1 ? 2 * a : 0;
		if (a == c) return Make(Trail, a, 0, 0);
		if (seq > 0) return Make(colour ? PureSequence : Sequence, seq, 0, 0);
		if (colour) return Make(Colour, a, b, c);
		if (a == b) return Make(Pair, a, c, 0);
		if (b == c) return Make(Pair, b, a, 0);
		return Make(HighCard, a, b, c);
	}

	public static int Kind(int score) => score >> 15;

	static int Make(int kind, int t1, int t2, int t3) => kind << 15 | t1 << 10 | t2 << 5 | t3;
}
