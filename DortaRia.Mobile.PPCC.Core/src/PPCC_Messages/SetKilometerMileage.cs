/*
 * Command setting a kilometer mileage as a decimal, which is 0 with the parameterless constructor.
 */
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages
{
    public class SetKilometerMileage : IPpccCmd
    {
        public decimal KilometerMileage;
        public SetKilometerMileage()
        {
        }
        public SetKilometerMileage(decimal kilometerMileage)
        {
            KilometerMileage = kilometerMileage;
        }
    }
}
