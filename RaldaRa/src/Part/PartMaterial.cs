/*
 * Declares a class with no members, so instances carry no data.
 */
namespace RaldaRa.Part
{
    public class PartMaterial
    {
    }
}
