/*
 * A plain data holder pairing a Number string with a Tag string.
 */
namespace DORTENOR.DVRLPR
{
    public class TriggerPlate
    {
        public string Number;
        public string Tag;
    }
}
