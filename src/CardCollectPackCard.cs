/// <summary>
/// Plain data for one pack card: pack, topic and card ids, plus a repeat flag.
/// </summary>
public class CardCollectPackCard
{
	public int CardPackId;

	public int TopicId;

	public int CardId;

	public bool IsRepeat;
}
