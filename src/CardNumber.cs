/// <summary>
/// Wraps a card index 0..51; showNum gives rank 1..13 by modulo, so 27 gives 2.
/// </summary>
public class CardNumber
{
	public int originNum; //真实数值, 0~51
	//点数数值，1~13
	public int showNum
	{
		get
		{
			return originNum % 13 + 1;
		}
	}

	public CardNumber() { }

	public CardNumber(int num)
	{
		this.originNum = num;
	}

	public void setNum(int num)
	{
		this.originNum = num;
	}
}
