using System;

namespace ShineEngine
{
	/// <summary>
	/// 步骤工具(每步有前置步骤,前置都完成的未开始步骤在检查时执行;步骤完成后继续检查)
	/// </summary>
	public class StepTool
	{
		/// <summary>
		/// 未开始
		/// </summary>
		private const int None=0;
		/// <summary>
		/// 执行中
		/// </summary>
		private const int Doing=1;
		/// <summary>
		/// 已完成
		/// </summary>
		private const int Complete=2;

		/// <summary>
		/// 步骤id->步骤
		/// </summary>
		private IntObjectMap<StepData> _dic=new IntObjectMap<StepData>();
		/// <summary>
		/// 步骤(添加顺序)
		/// </summary>
		private SList<StepData> _list=new SList<StepData>();
		/// <summary>
		/// 最后添加的步骤(没有为null)
		/// </summary>
		private StepData _last;

		/// <summary>
		/// 添加步骤(preIDs为前置步骤;同id的旧步骤被替换)
		/// </summary>
		public void addStep(int id,Action func,params int[] preIDs)
		{
			StepData data=new StepData();
			data.id=id;
			data.func=func;
			data.preIDs=preIDs ?? new int[0];
			data.state=None;

			StepData old=_dic.get(id);

			if(old!=null)
				_list.removeObj(old);

			_dic.put(id,data);
			_list.add(data);
			_last=data;
		}

		/// <summary>
		/// 添加下一步(以最后添加的步骤为前置;还没有步骤时无前置)
		/// </summary>
		public void addNext(int id,Action func)
		{
			if(_last==null)
				addStep(id,func);
			else
				addStep(id,func,_last.id);
		}

		/// <summary>
		/// 完成步骤,并检查后续步骤
		/// </summary>
		public void completeStep(int id)
		{
			StepData data=_dic.get(id);

			if(data==null)
			{
				Ctrl.throwError("未找到步骤:"+id);
				return;
			}

			data.state=Complete;
			checkStep();
		}

		/// <summary>
		/// 检查步骤(执行前置都已完成的未开始步骤)
		/// </summary>
		public void checkStep()
		{
			for(int i=0;i<_list.size();++i)
			{
				StepData data=_list.get(i);

				if(data.state!=None || !isPreComplete(data))
					continue;

				data.state=Doing;

				if(data.func!=null)
					data.func();
			}
		}

		/// <summary>
		/// 清空所有步骤的状态(回到未开始,不执行)
		/// </summary>
		public void clearStates()
		{
			for(int i=0;i<_list.size();++i)
			{
				_list.get(i).state=None;
			}
		}

		/// <summary>
		/// 设为正在执行id步骤并执行(它之前的步骤都已完成,其余未开始)
		/// </summary>
		public void setCurrentDoing(int id)
		{
			StepData data=_dic.get(id);

			if(data==null)
			{
				Ctrl.throwError("未找到步骤:"+id);
				return;
			}

			clearStates();
			completePre(data);
			data.state=Doing;

			if(data.func!=null)
				data.func();
		}

		/// <summary>
		/// 把步骤的前置(递归)都设为完成
		/// </summary>
		private void completePre(StepData data)
		{
			for(int i=0;i<data.preIDs.Length;++i)
			{
				StepData pre=_dic.get(data.preIDs[i]);

				if(pre==null || pre.state==Complete)
					continue;

				pre.state=Complete;
				completePre(pre);
			}
		}

		/// <summary>
		/// 前置步骤是否都已完成(未添加的前置视为完成)
		/// </summary>
		private bool isPreComplete(StepData data)
		{
			for(int i=0;i<data.preIDs.Length;++i)
			{
				StepData pre=_dic.get(data.preIDs[i]);

				if(pre!=null && pre.state!=Complete)
					return false;
			}

			return true;
		}

		/// <summary>
		/// 步骤数据
		/// </summary>
		private class StepData
		{
			/// <summary>
			/// 步骤id
			/// </summary>
			public int id;
			/// <summary>
			/// 执行方法
			/// </summary>
			public Action func;
			/// <summary>
			/// 前置步骤id
			/// </summary>
			public int[] preIDs;
			/// <summary>
			/// 状态
			/// </summary>
			public int state;
		}
	}
}
