using System.Data;
using DortaRia.Core.FVDB.Helper;

namespace DortaRia.Core.SafetyCheck
{
    /// <summary>The check list of a safety check screen and the additional text, which may not exceed the set length.</summary>
    public class SafetyCheckController : SafetyCheckControllerBase
    {
        private string _infoText;

        public SafetyCheckController()
        {
        }

        public SafetyCheckController(int maxInfoTextLength) : base(maxInfoTextLength)
        {
        }

        public override string InfoText
        {
            get => _infoText;
            set
            {
                _infoText = value;
                OnPropertyChanged();
                OnPropertyChanged(nameof(InfoTextLengthOK));
            }
        }

        /// <summary>A negative maximum means no limit.</summary>
        public override bool InfoTextLengthOK => MaxInfoTextLength < 0 || (InfoText?.Length ?? 0) <= MaxInfoTextLength;

        public override void LoadSettings(DataTable safetyTable) => CreateCheckList(safetyTable);

        public override void LoadSettings(List<SafetyCheckValue> list) => SafetyCheckList = list;
    }

    /// <summary>The answers of a safety check kept with a sale, a loading or an article until they are stored.</summary>
    [Serializable]
    public class SafetyCheckData
    {
        public SafetyCheckData()
        {
            SafetyCheckList = new List<SafetyCheckValue>();
        }

        public SafetyCheckData(List<SafetyCheckValue> safetyCheckList)
        {
            SafetyCheckList = safetyCheckList;
        }

        public List<SafetyCheckValue> SafetyCheckList { get; set; }
        public string InfoText { get; set; }
    }
}
