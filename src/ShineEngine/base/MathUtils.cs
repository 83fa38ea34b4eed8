using System;

namespace ShineEngine
{
	/// <summary>
	/// 数学工具(随机,夹取,比较)
	/// </summary>
	public class MathUtils
	{
		/// <summary>
		/// 随机数
		/// </summary>
		private static Random _random=new Random();

		/// <summary>
		/// [0,1)的随机数
		/// </summary>
		public static float random()
		{
			return (float)_random.NextDouble();
		}

		/// <summary>
		/// 非负随机int
		/// </summary>
		public static int randomInt()
		{
			return _random.Next();
		}

		/// <summary>
		/// [0,range)的随机int
		/// </summary>
		public static int randomInt(int range)
		{
			if(range<=0)
				return 0;

			return _random.Next(range);
		}

		/// <summary>
		/// [min,max)的随机int(max不大于min时返回min)
		/// </summary>
		public static int randomRange(int min,int max)
		{
			if(max<=min)
				return min;

			return _random.Next(min,max);
		}

		/// <summary>
		/// [min,max]的随机int(含max)
		/// </summary>
		public static int randomRange2(int min,int max)
		{
			if(max<=min)
				return min;

			return _random.Next(min,max+1);
		}

		/// <summary>
		/// [min,max)的随机float
		/// </summary>
		public static float randomRangeF(float min,float max)
		{
			return min+(float)_random.NextDouble()*(max-min);
		}

		/// <summary>
		/// 随机布尔
		/// </summary>
		public static bool randomBoolean()
		{
			return _random.Next(2)==0;
		}

		/// <summary>
		/// 按概率prob/max判定(max默认10000,即万分比)
		/// </summary>
		public static bool randomProb(int prob,int max=10000)
		{
			if(prob<=0)
				return false;

			if(prob>=max)
				return true;

			return _random.Next(max)<prob;
		}

		/// <summary>
		/// 夹取到[min,max]
		/// </summary>
		public static int clamp(int value,int min,int max)
		{
			if(value<min)
				return min;

			if(value>max)
				return max;

			return value;
		}

		/// <summary>
		/// 夹取到[min,max]
		/// </summary>
		public static float clamp(float value,float min,float max)
		{
			if(value<min)
				return min;

			if(value>max)
				return max;

			return value;
		}

		/// <summary>
		/// int比较(升序)
		/// </summary>
		public static int intCompare(int a,int b)
		{
			return a<b ? -1 : (a>b ? 1 : 0);
		}

		/// <summary>
		/// long比较(升序)
		/// </summary>
		public static int longCompare(long a,long b)
		{
			return a<b ? -1 : (a>b ? 1 : 0);
		}
	}
}
