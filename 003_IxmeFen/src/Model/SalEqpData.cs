/*
 * Record type for equipment data in the SAL raw store, whose stored and derived fields are
 * declared by attributes. Each private field's ObjMember attribute ties it to an EField number and
 * an encoding, and each public property routes writes through SetObjPropValue with the same
 * number. Decor fields are read through GetObjPropValue, and ObjResult declares them as
 * FinVatData's key and name, reached through keyFINVAT. Several vrt fields are derived in their
 * getters, and ObjUpdating names which fields depend on a property.
 */
namespace IxmeFen.Model
{
    using IxmeFen.Defines;
    using IxmeFen.Mvvm;
    using IxmeFen.Objects;
    using IxmeFen.Serializer;
    using IxmeFen.Store;
    using System;
    using System.Runtime.CompilerServices;

    [IxmeFen.Objects.ObjLocalize, IxmeFen.Store.RawStore(IxmeFen.Defines.ERawStore.SAL, IxmeFen.Defines.EObjEnum.SalEqpData, true)]
    public class SalEqpData : IxmeFen.Objects.ObjData<SalEqpData>, ISalYear
    {
        [IxmeFen.Objects.ObjMember(EField.fldSALEQPTYPE, IxmeFen.Serializer.EBtonSegment.Value, IxmeFen.Serializer.EBtonValue.Byte)]
        private IxmeFen.Defines.ESalEqpType m_fldSALEQPTYPE;
        [IxmeFen.Objects.ObjMember(EField.fldVALIDTO, IxmeFen.Serializer.EBtonSegment.Value, IxmeFen.Serializer.EBtonValue.Date)]
        private DateOnly? m_fldVALIDTO;
        [IxmeFen.Objects.ObjMember(EField.fldPER_RENEWALMODE, IxmeFen.Serializer.EBtonSegment.Value, IxmeFen.Serializer.EBtonValue.Byte)]
        private IxmeFen.Defines.ESalYFwdMode m_fldPER_RENEWALMODE;
        [IxmeFen.Objects.ObjMember(EField.fldBUYDATE, IxmeFen.Serializer.EBtonSegment.Value, IxmeFen.Serializer.EBtonValue.Date)]
        private DateOnly? m_fldBUYDATE;
        [IxmeFen.Objects.ObjMember(EField.fldBUYVALUE, IxmeFen.Serializer.EBtonSegment.Value, IxmeFen.Serializer.EBtonValue.Money1K)]
        private decimal m_fldBUYVALUE;
        [IxmeFen.Objects.ObjMember(EField.keyFINVAT, IxmeFen.Serializer.EBtonSegment.Value, IxmeFen.Serializer.EBtonValue.Int32), IxmeFen.Objects.ObjIndex(IxmeFen.Objects.EIndexType.HashDuplicate)]
        private int m_keyFINVAT;
        [IxmeFen.Objects.ObjMember(EField.vrtFINVAT_KEY, IxmeFen.Serializer.EBtonSegment.Decor, IxmeFen.Serializer.EBtonValue.String)]
        private string m_vrtFINVAT_KEY;
        [IxmeFen.Objects.ObjMember(EField.vrtFINVAT_NAME, IxmeFen.Serializer.EBtonSegment.Decor, IxmeFen.Serializer.EBtonValue.String)]
        private string m_vrtFINVAT_NAME;
        /// <summary>
        /// From here the vrt fields carry segment and value None, unlike the fld fields, which name
        /// an encoding. vrtDISPLAYNAME, vrtNAME and the two bools are derived from other fields,
        /// while vrtEQP_SELFCOST is set only through its property.
        /// </summary>
        [IxmeFen.Objects.ObjMember(EField.vrtEQP_SELFCOST, IxmeFen.Serializer.EBtonSegment.None, IxmeFen.Serializer.EBtonValue.None)]
        private IxmeFen.Defines.ESalEqpSelfCost m_vrtEQP_SELFCOST;
        [IxmeFen.Objects.ObjMember(EField.vrtEQO_ISVEHICLENRM, IxmeFen.Serializer.EBtonSegment.None, IxmeFen.Serializer.EBtonValue.None)]
        private bool m_vrtEQO_ISVEHICLENRM;
        [IxmeFen.Objects.ObjMember(EField.vrtPER_RENEWALSHOWPER, IxmeFen.Serializer.EBtonSegment.None, IxmeFen.Serializer.EBtonValue.None)]
        private bool m_vrtPER_RENEWALSHOWPER;
        [IxmeFen.Objects.ObjMember(EField.vrtDISPLAYNAME, IxmeFen.Serializer.EBtonSegment.None, IxmeFen.Serializer.EBtonValue.None)]
        private string m_vrtDISPLAYNAME = string.Empty;
        [IxmeFen.Objects.ObjMember(EField.fldKEY, IxmeFen.Serializer.EBtonSegment.Value, IxmeFen.Serializer.EBtonValue.String)]
        private string m_fldKEY = string.Empty;
        [IxmeFen.Objects.ObjMember(EField.lngNAME, IxmeFen.Serializer.EBtonSegment.Value, IxmeFen.Serializer.EBtonValue.String)]
        private string m_lngNAME = string.Empty;
        [IxmeFen.Objects.ObjMember(EField.vrtNAME, IxmeFen.Serializer.EBtonSegment.None, IxmeFen.Serializer.EBtonValue.None)]
        private string m_vrtNAME = string.Empty;
        /// <summary>
        /// A new record starts with every period valid (EFlgPeriod.All) and with December as
        /// renewal month.
        /// </summary>
        [IxmeFen.Objects.ObjMember(EField.fldVALIDPERIODS, IxmeFen.Serializer.EBtonSegment.Value, IxmeFen.Serializer.EBtonValue.UInt32)]
        private IxmeFen.Defines.EFlgPeriod m_fldVALIDPERIODS = IxmeFen.Defines.EFlgPeriod.All;
        [IxmeFen.Objects.ObjMember(EField.fldPER_RENEWALMONTH, IxmeFen.Serializer.EBtonSegment.Value, IxmeFen.Serializer.EBtonValue.Byte)]
        private IxmeFen.Defines.EPeriod m_fldPER_RENEWALMONTH = IxmeFen.Defines.EPeriod.Dec;

        public SalEqpData()
        {
        }

        /// <summary>
        /// Field initializers run before ReadBtonTag, so their values stand for any field the
        /// buffer leaves untouched.
        /// </summary>
        public SalEqpData(byte[] rawBytes)
        {
            this.ReadBtonTag(rawBytes);
        }

        public void SetDefaults(int curYear)
        {
        }

        [ObjProperty(EField.fldSALEQPTYPE, EObjFldDisplay.Default)]
        public ESalEqpType fldSALEQPTYPE
        {
            get => 
                this.m_fldSALEQPTYPE;
            set => 
                base.SetObjPropValue<ESalEqpType>(EField.fldSALEQPTYPE, ref this.m_fldSALEQPTYPE, value, false);
        }

        [ObjProperty(EField.vrtDISPLAYNAME, EObjFldDisplay.Hidden)]
        public string vrtDISPLAYNAME
        {
            get
            {
                // Rebuilt on every read from fldKEY and vrtNAME, so a value given to the setter is
                // replaced at the next get. When IsUsed rejects the key, "(key)" is used instead.
                // For example, key "E1" and name "Van" give "E1 Van".
                this.m_vrtDISPLAYNAME = $"{(StringExt.IsUsed(this.fldKEY) ? this.fldKEY : "(key)")} {this.vrtNAME}";
                return this.m_vrtDISPLAYNAME;
            }
            set => 
                base.SetObjPropValue<string>(EField.vrtDISPLAYNAME, ref this.m_vrtDISPLAYNAME, value, false);
        }

        /// <summary>
        /// ObjUpdating lists vrtDISPLAYNAME because the display text is built from this key;
        /// InputLength is set to 16.
        /// </summary>
        [ObjUpdating(new object[] { EField.vrtDISPLAYNAME }), ObjProperty(EField.fldKEY, EObjFldDisplay.Left16, InputLength=0x10)]
        public string fldKEY
        {
            get => 
                this.m_fldKEY;
            set => 
                base.SetObjPropValue<string>(EField.fldKEY, ref this.m_fldKEY, value, false);
        }

        [ObjProperty(EField.lngNAME, EObjFldDisplay.Default, IsCultureText=true)]
        public string lngNAME
        {
            get => 
                this.m_lngNAME;
            set
            {
                base.SetObjPropValue<string>(EField.lngNAME, ref this.m_lngNAME, value, false);
                // Assigning m_vrtNAME directly, not through the vrtNAME property, keeps that
                // setter from writing the text back into lngNAME. The visible name is whatever
                // GetTextCulture extracts for RecCULTURE.
                this.m_vrtNAME = this.m_lngNAME.GetTextCulture(this.RecCULTURE);
            }
        }

        [ObjProperty(EField.vrtNAME, EObjFldDisplay.Left16), ObjUpdating(new object[] { EField.vrtDISPLAYNAME })]
        public string vrtNAME
        {
            get => 
                this.m_vrtNAME;
            set
            {
                base.SetObjPropValue<string>(EField.vrtNAME, ref this.m_vrtNAME, value, false);
                // Writes the edited name into lngNAME for RecCULTURE so the two stay in step. This
                // has to follow the line above, because SetTextCulture reads the updated
                // m_vrtNAME.
                string textCulture = this.m_lngNAME.SetTextCulture(this.RecCULTURE, this.m_vrtNAME);
                base.SetObjPropValue<string>(EField.lngNAME, ref this.m_lngNAME, textCulture, false);
            }
        }

        [ObjProperty(EField.fldVALIDTO, EObjFldDisplay.DateOnly)]
        public DateOnly? fldVALIDTO
        {
            get => 
                this.m_fldVALIDTO;
            set => 
                base.SetObjPropValue<DateOnly?>(EField.fldVALIDTO, ref this.m_fldVALIDTO, value, false);
        }

        [ObjProperty(EField.fldVALIDPERIODS, EObjFldDisplay.Default)]
        public EFlgPeriod fldVALIDPERIODS
        {
            get => 
                this.m_fldVALIDPERIODS;
            set => 
                base.SetObjPropValue<EFlgPeriod>(EField.fldVALIDPERIODS, ref this.m_fldVALIDPERIODS, value, false);
        }

        [ObjProperty(EField.fldPER_RENEWALMODE, EObjFldDisplay.Default), ObjUpdating(new object[] { EField.vrtPER_RENEWALSHOWPER })]
        public ESalYFwdMode fldPER_RENEWALMODE
        {
            get => 
                this.m_fldPER_RENEWALMODE;
            set => 
                base.SetObjPropValue<ESalYFwdMode>(EField.fldPER_RENEWALMODE, ref this.m_fldPER_RENEWALMODE, value, false);
        }

        [ObjProperty(EField.fldPER_RENEWALMONTH, EObjFldDisplay.Default)]
        public EPeriod fldPER_RENEWALMONTH
        {
            get => 
                this.m_fldPER_RENEWALMONTH;
            set => 
                base.SetObjPropValue<EPeriod>(EField.fldPER_RENEWALMONTH, ref this.m_fldPER_RENEWALMONTH, value, false);
        }

        [ObjProperty(EField.fldBUYDATE, EObjFldDisplay.DateOnly)]
        public DateOnly? fldBUYDATE
        {
            get => 
                this.m_fldBUYDATE;
            set => 
                base.SetObjPropValue<DateOnly?>(EField.fldBUYDATE, ref this.m_fldBUYDATE, value, false);
        }

        [ObjProperty(EField.fldBUYVALUE, EObjFldDisplay.Default)]
        public decimal fldBUYVALUE
        {
            get => 
                this.m_fldBUYVALUE;
            set => 
                base.SetObjPropValue<decimal>(EField.fldBUYVALUE, ref this.m_fldBUYVALUE, value, false);
        }

        /// <summary>
        /// The backing field is indexed with EIndexType.HashDuplicate. ObjForeign binds this key to
        /// ERelation.FinVatData, the same relation the ObjResult attributes of vrtFINVAT_KEY and
        /// vrtFINVAT_NAME use.
        /// </summary>
        [ObjProperty(EField.keyFINVAT, EObjFldDisplay.Default), ObjForeign(ERelation.FinVatData, typeof(FinVatData), null)]
        public int keyFINVAT
        {
            get => 
                this.m_keyFINVAT;
            set => 
                base.SetObjPropValue<int>(EField.keyFINVAT, ref this.m_keyFINVAT, value, false);
        }

        [ObjProperty(EField.vrtFINVAT_KEY, EObjFldDisplay.Left8), ObjResult(ERelation.FinVatData, FinVatData.EField.fldKEY)]
        public string vrtFINVAT_KEY
        {
            // Read through GetObjPropValue rather than straight from the field, since ObjResult
            // declares the value as FinVatData's fldKEY.
            get => 
                base.GetObjPropValue<string>(EField.vrtFINVAT_KEY, ref this.m_vrtFINVAT_KEY);
            set => 
                base.SetObjPropValue<string>(EField.vrtFINVAT_KEY, ref this.m_vrtFINVAT_KEY, value, false);
        }

        [ObjProperty(EField.vrtFINVAT_NAME, EObjFldDisplay.Left16), ObjResult(ERelation.FinVatData, FinVatData.EField.vrtNAME)]
        public string vrtFINVAT_NAME
        {
            get => 
                base.GetObjPropValue<string>(EField.vrtFINVAT_NAME, ref this.m_vrtFINVAT_NAME);
            set => 
                base.SetObjPropValue<string>(EField.vrtFINVAT_NAME, ref this.m_vrtFINVAT_NAME, value, false);
        }

        /// <summary>
        /// First day of the year after RecVIEW, so a RecVIEW year Y gives 1 January of Y+1. It
        /// carries no ObjProperty and has no EField number.
        /// </summary>
        public DateOnly vrtVALID_MIN =>
            new DateOnly(base.RecVIEW + 1, 1, 1);

        [ObjProperty(EField.vrtEQP_SELFCOST, EObjFldDisplay.Default), ObjUpdating(new object[] { EField.vrtEQO_ISVEHICLENRM })]
        public ESalEqpSelfCost vrtEQP_SELFCOST
        {
            get => 
                this.m_vrtEQP_SELFCOST;
            set => 
                base.SetObjPropValue<ESalEqpSelfCost>(EField.vrtEQP_SELFCOST, ref this.m_vrtEQP_SELFCOST, value, false);
        }

        [ObjProperty(EField.vrtEQO_ISVEHICLENRM, EObjFldDisplay.Default)]
        public bool vrtEQO_ISVEHICLENRM
        {
            // Recomputed on each get and true only when vrtEQP_SELFCOST is VehicleNormal, so a
            // value passed to the setter lasts only until the next read.
            get => 
                this.m_vrtEQO_ISVEHICLENRM = this.m_vrtEQP_SELFCOST == ESalEqpSelfCost.VehicleNormal;
            set => 
                this.m_vrtEQO_ISVEHICLENRM = value;
        }

        [ObjProperty(EField.vrtPER_RENEWALSHOWPER, EObjFldDisplay.Default)]
        public bool vrtPER_RENEWALSHOWPER
        {
            // True only when fldPER_RENEWALMODE is UseSpecificMonth; the ObjUpdating entry on
            // fldPER_RENEWALMODE names this field as dependent.
            get => 
                this.m_vrtPER_RENEWALSHOWPER = this.m_fldPER_RENEWALMODE == ESalYFwdMode.UseSpecificMonth;
            set => 
                this.m_vrtPER_RENEWALSHOWPER = value;
        }

        /// <summary>
        /// Values run without gaps from 32 (0x20) to 48 (0x30), right after LastDefault at 31. No
        /// two members share a number, and each number is the key that the attributes and the
        /// SetObjPropValue calls use for one field.
        /// </summary>
        public enum EField
        {
            fldBUYDATE = 0x27,
            fldBUYVALUE = 40,
            fldKEY = 0x21,
            fldPER_RENEWALMODE = 0x25,
            fldPER_RENEWALMONTH = 0x26,
            fldSALEQPTYPE = 0x20,
            fldVALIDPERIODS = 0x24,
            fldVALIDTO = 0x23,
            keyFINVAT = 0x29,
            lngNAME = 0x22,
            LastDefault = 0x1f,
            vrtDISPLAYNAME = 0x2a,
            vrtEQO_ISVEHICLENRM = 0x2f,
            vrtEQP_SELFCOST = 0x2e,
            vrtFINVAT_KEY = 0x2c,
            vrtFINVAT_NAME = 0x2d,
            vrtNAME = 0x2b,
            vrtPER_RENEWALSHOWPER = 0x30
        }

        /// <summary>
        /// FinVatData is the only relation and serves keyFINVAT and its two result fields.
        /// </summary>
        public enum ERelation
        {
            FinVatData = 1,
            None = 0
        }
    }
}
