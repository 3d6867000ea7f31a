/*
 * View model for editing a SalFinData record under one of four modes (department, group, unit or
 * employee). It keeps one current selection per mode. Init runs the base initialisation first and
 * stores the mode and order number only if that succeeds. vrtRECKEY and vrtKEYNAME read only the
 * selection that matches the current mode. Setting any selection raises a change notice for
 * vrtKEYNAME, so a bound name follows the choice.
 */
using	IxmeFen.Defines;
using	IxmeFen.Model;
using	IxmeFen.Mvvm;

#pragma warning disable CA1806

namespace	IxmeFen.WuiSalary
{
    public class SalFinEditVM : ChoiceModel_VM<SalFinData>
    {
        #region Fields

        /// <summary>
        /// Decides which of the four m_cur fields vrtRECKEY and vrtKEYNAME read; the other three
        /// are kept but ignored.
        /// </summary>
        private ESalFinMode m_salFinMode;
		private int m_orderNo;
        private SalDptData? m_curSalDptData;
        private SalGrpData? m_curSalGrpData;
        private SalUntData? m_curSalUntData;
        private AdrPrsData? m_curAdrPrsData;

        #endregion



        #region	Methods

        /// <summary>
        /// Returns the base Init result unchanged. On false, SalFinMode and OrderNo keep their
        /// earlier values, and no change notices are raised for them.
        /// </summary>
        public bool Init(ESalFinMode salFinMode,SalFinData editObj,int orderNo)
        {
			bool	isInit	= base.Init(editObj);
			if (isInit)
			{
				SalFinMode	= salFinMode;
				OrderNo		= orderNo;
			}

			return isInit;
        }

        #endregion

 

        #region	Properties

		public	ESalFinMode SalFinMode
		{
			get => m_salFinMode;
			set => SetPropChanged(ref m_salFinMode,value);
		}
		
		public int OrderNo
		{
			get => m_orderNo;
			set => SetPropChanged(ref m_orderNo,value);
		}

        public SalDptData? curSalDptData
        {
            get => m_curSalDptData;
            // The callback passed to SetPropChanged raises a change notice for vrtKEYNAME; the
            // three setters below follow the same pattern.
            set => SetPropChanged(ref m_curSalDptData,value,()=>RaisePropChanged("vrtKEYNAME"));
        }

        public SalGrpData? curSalGrpData
        {
            get => m_curSalGrpData;
            set => SetPropChanged(ref m_curSalGrpData,value,()=>RaisePropChanged("vrtKEYNAME"));
        }

        public SalUntData? curSalUntData
        {
            get => m_curSalUntData;
            set => SetPropChanged(ref m_curSalUntData,value,()=>RaisePropChanged("vrtKEYNAME"));
        }

        public AdrPrsData? curAdrPrsData
        {
            get => m_curAdrPrsData;
            set => SetPropChanged(ref m_curAdrPrsData,value,()=>RaisePropChanged("vrtKEYNAME"));
        }
        #endregion

 

        #region	Virtual Properties
		
		/// <summary>
		/// Yields 0 when the selection matching the mode is null, and for any mode not listed. For
		/// example, mode Group with no group selected gives 0, so 0 means "no key".
		/// </summary>
		public int vrtRECKEY
		{
			get
			{
				switch(m_salFinMode)
				{
					case ESalFinMode.Department :
					{
                        int? ret = curSalDptData?.RecKEY;
						return ret ?? 0;
					}
						
					case ESalFinMode.Group	:
					{
                        int? ret = curSalGrpData?.RecKEY;
						return ret ?? 0;
					}

					case ESalFinMode.Unit :
					{
                        int? ret = curSalUntData?.RecKEY;
						return ret ?? 0;
					}

					case ESalFinMode.Employee :
					{
                        int? ret = curAdrPrsData?.RecKEY;
						return ret ?? 0;
					}
				}

				return	0;
			}
		}
		
		/// <summary>
		/// Employee reads vrtDISPLAYNAME, and the other modes read vrtNAME. A null selection gives
		/// null, while a mode not listed gives an empty string instead.
		/// </summary>
		public string? vrtKEYNAME
		{
			get
			{
				switch(m_salFinMode)
				{
					case ESalFinMode.Department :
					   return curSalDptData?.vrtNAME;
						
					case ESalFinMode.Group	:
					    return curSalGrpData?.vrtNAME;

					case ESalFinMode.Unit :
					    return curSalUntData?.vrtNAME;

					case ESalFinMode.Employee :
					    return curAdrPrsData?.vrtDISPLAYNAME;
				}

				return "";
			}
		}

		#endregion
	}


}
