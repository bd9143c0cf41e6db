	/// <summary>
	/// Holds one buff's type and three integer parameters, filled either from a base buff config or
	/// from a level-up config.
	/// </summary>
	public class BuffParam
	{
		/// <summary>
		/// buff 类型(16种)
		/// </summary>
		public BuffType buff_type;

		/// <summary>
		/// 参数1
		/// </summary>
		public int param1;

		/// <summary>
		/// 参数2
		/// </summary>
		public int parma2;

		/// <summary>
		/// 参数3
		/// </summary>
		public int param3;


		public BuffParam(BuffCfg conf)
		{
            buff_type = conf.buff_type;
            param1 = conf.param1;
            param3 = conf.param3;
            parma2 = conf.parma2;
        }

		/// <summary>
		/// The type comes from the caller because the level-up config supplies only the three
		/// parameters.
		/// </summary>
		public BuffParam(BuffType type, BuffLvUpCfg conf)
		{
			buff_type = type;
			param1 = conf.param1;
			parma2 = conf.param2;
			param3 = conf.param3;
		}

		
	}
