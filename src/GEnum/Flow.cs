namespace GEnum
{
	/// <summary>
	/// Guide trigger event ids.
	/// </summary>
	public static class Flow
	{
		public const int Building_Task_Click_Finish_With_Diamond = 1;
		public const int Canvas_Button_Effect_Activity = 2;
	}
}
