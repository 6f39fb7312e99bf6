/*
 * Plain data holders for alarm settings. An AlarmInfo carries its ID, name, a user-defined ID, an
 * option kind and a list of AlarmEquipmentInfo entries; each entry gives an equipment type, a
 * child-display flag and a catalog string.
 */
using System.Collections.Generic;

namespace Lorvolin.Bus.Asx.FW.Common
{
    public class AlarmInfo
    {
        #region ◇定数

        /// <summary>
        /// Option is None, the first member, until it is set.
        /// </summary>
        public enum OptionType { None, Face, ForeignOnly, Discovery };

        #endregion

        #region ◇変数

        private int _alarmID;
        private string _alarmName;
        /// <summary>
        /// Starts as an empty list, so EquipmentTypeList is never null unless a caller assigns null
        /// through the setter.
        /// </summary>
        private List<AlarmEquipmentInfo> _equipmentTypeList = new List<AlarmEquipmentInfo>();
        private int _ivmdUserDefinedId;
        private OptionType _option;

        #endregion

        #region <プロパティ>

        public int AlarmID
        {
            get
            {
                return _alarmID;
            }
            set
            {
                _alarmID = value;
            }
        }

        public string AlarmName
        {
            get
            {
                return _alarmName;
            }
            set
            {
                _alarmName = value;
            }
        }

        public List<AlarmEquipmentInfo> EquipmentTypeList
        {
            get
            {
                return _equipmentTypeList;
            }
            set
            {
                // The setter replaces the list reference without copying the items, so the
                // caller's list and this object share the same list.
                _equipmentTypeList = value;
            }
        }

        public int IvmdUserDefinedId
        {
            get
            {
                return _ivmdUserDefinedId;
            }
            set
            {
                _ivmdUserDefinedId = value;
            }
        }

        public OptionType Option
        {
            get { return _option; }
            set { _option = value; }
        }

        #endregion
    }

    public class AlarmEquipmentInfo
    {
        #region ◇変数

        private int _equipmentType;
        private bool _dispChild;
        private string _catalog;

        #endregion

        #region <プロパティ>

        public int EquipmentType
        {
            get { return _equipmentType; }
            set { _equipmentType = value; }
        }

        public bool DispChild
        {
            get { return _dispChild; }
            set { _dispChild = value; }
        }

        public string Catalog
        {
            get { return _catalog; }
            set { _catalog = value; }
        }

        #endregion
    }
}
