using System.Drawing;
using DortaRia.Common.DB.Enums;
using DortaRia.Core.ViewContracts.Data;
using DortaRia.Core.ViewContracts.Data.EditableDataFields;
using Newtonsoft.Json;

namespace DortaRia.Core.Assessment.Data
{
    /// <summary>An assessment form (tAssessmentForm) with its sections; Finished once every section was filled.</summary>
    public class AssessmentForm
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public bool Finished { get; set; }
        public List<AssessmentSection> Sections { get; set; } = new List<AssessmentSection>();
    }

    /// <summary>A section (tab) of a form; a JavaScript condition can hide it.</summary>
    public class AssessmentSection
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Condition { get; set; }
        public bool Visible { get; set; } = true;
        public List<AssessmentField> Fields { get; set; } = new List<AssessmentField>();

        [JsonIgnore]
        public TabControlItem Tab { get; set; }
    }

    /// <summary>A question of a section with the answer given (Result) and, for choices, its options.</summary>
    public class AssessmentField
    {
        public int Id { get; set; }
        public int SectionId { get; set; }
        public string Name { get; set; }
        public AssessmentFieldType Type { get; set; }
        public string Unit { get; set; }
        public string VariableName { get; set; }
        public string Condition { get; set; }
        public bool Visible { get; set; } = true;
        public List<AssessmentFieldOption> Options { get; set; }
        public AssessmentResultField Result { get; set; }

        [JsonIgnore]
        public EditableDataField EditableDataField { get; set; }
    }

    public class AssessmentFieldOption
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }

    /// <summary>The answer to a field: text, chosen option or drawn signature.</summary>
    public class AssessmentResultField
    {
        public int SectionId { get; set; }
        public int FieldId { get; set; }
        public int? OptionId { get; set; }
        public string ValueText { get; set; }
        public PointF[] ValuePointF { get; set; }
    }
}

namespace DortaRia.Core.Assessment
{
    /// <summary>The key of a stored assessment result (tAssessmentResult).</summary>
    public class AssessmentResult
    {
        public int DeviceID { get; set; }
        public int SessID { get; set; }
        public int Id { get; set; }
    }
}
