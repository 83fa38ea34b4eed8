namespace GEnum
{
	/// <summary>
	/// Guide trigger event ids (GameC.guide.triggerEvent). The code shows no number for them: they take
	/// 90001.., clear of the literal guide events (1006..) and of the other guide event classes.
	/// </summary>
	public static class Flow
	{
		public const int Building_Task_Click_Finish_With_Diamond = 90001;
		public const int Canvas_Button_Effect_Activity = 90002;
	}
}
