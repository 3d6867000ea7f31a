/*
 * Describes one view summary over TResult rows, resolving the summarized field and an optional
 * running-sum field to field metadata and a getter lambda. GetParamData packs the settings back
 * into a ParamViewSummaryInfo, which the first constructor accepts, so a summary can be stored and
 * rebuilt. The footer and header members hold computed results that code in the same assembly
 * writes.
 */
using IxmeFen.Defines;
using IxmeFen.Objects;

namespace IxmeFen.Query
{
    /// <summary>
    /// Record for computing details of VIEW summary calculation.
    /// </summary>
    /// <typeparam name="TResult">Type of aggregate result object data the ViewSummary handled.</typeparam>
    public class ViewSummaryInfo<TResult> : IViewSummaryInfo
        where TResult : IObjData
    {
        public ViewSummaryInfo(ParamViewSummaryInfo param)
            : this(param.Field, param.ViewType, param.SummaryType, param.RunSumField)
        {
        }

        public ViewSummaryInfo(object field, EViewType viewType, ESummaryType summaryType, object fieldRunSum)
        {
            InitSummaryInfo(field, viewType, summaryType, fieldRunSum);
        }

        #region METHODS

        /// <summary>
        /// A null field throws at ToString. A null fieldRunSum leaves RunSumObjField as it was, so
        /// reinitializing without one keeps any earlier running-sum field.
        /// </summary>
        public void InitSummaryInfo(object field, EViewType viewType, ESummaryType summaryType, object fieldRunSum)
        {
            Field = field;
            FieldName = field.ToString();

            ObjField = (ObjFieldInfo<TResult>)ObjInfoExt.GetObjInfo(typeof(TResult)).GetEnumFieldInfo(field);
            ValueLambda = ObjField.GetLambdaCall();

            ViewType = viewType;
            this.SummaryType = summaryType;

            if(fieldRunSum != null)
            {
                RunSumObjField = (ObjFieldInfo<TResult>)ObjInfoExt.GetObjInfo(typeof(TResult)).GetEnumFieldInfo(fieldRunSum);
            }
        }

        /// <summary>
        /// The fields go back as their field enums, as the constructor from the parameters takes them.
        /// </summary>
        public ParamViewSummaryInfo GetParamData()
        {
            // With no running-sum field this passes null, which InitSummaryInfo skips when the
            // summary is rebuilt.
            return new ParamViewSummaryInfo(Field, ViewType, SummaryType, RunSumObjField?.FieldEnum);
        }

        #endregion

        #region PROPERTIES

        public object Field { get; private set; }
        internal string FieldName { get; private set; }

        internal ObjFieldInfo<TResult> ObjField { get; private set; }
        internal Func<TResult, object> ValueLambda { get; private set; }

        public EViewType ViewType { get; set; }
        public ESummaryType SummaryType { get; set; }

        internal ObjFieldInfo<TResult>? RunSumObjField { get; private set; }

        internal decimal FooterComputedValue { get; set; }
        /// <summary>
        /// These lists start null; nothing in this class allocates them.
        /// </summary>
        internal List<decimal> FooterComputedGroup { get; set; }
        internal List<int> FooterComputedCount { get; set; }
        public bool? HeaderComputedIsChecked { get; internal set; }
        public bool HideEmptyCell { get; internal set; }

        #endregion
    }
}
