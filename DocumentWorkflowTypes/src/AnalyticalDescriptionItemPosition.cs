/*
 * Position of an analytical line. It adds a VAT flag to the dimension value properties and makes
 * that flag part of equality.
 */
namespace DocumentWorkflow.Types
{
    public class AnalyticalDescriptionItemPosition : DimensionValueProperties
    {
        public bool IsVat { get; set; }

        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }

            var other = obj as AnalyticalDescriptionItemPosition;
            if (Id == other.Id)
            {
                // A null and an empty ElementName count as the same, so Id 5 with null matches Id
                // 5 with "". IsVat must then match as well.
                if (string.IsNullOrEmpty(ElementName) && string.IsNullOrEmpty(other.ElementName)
                    || ElementName == other.ElementName)
                {
                    return IsVat == other.IsVat;
                }
            }
            return false;
        }
    }
}
