/*
 * Declares an empty purchased-part calculator with only a parameterless constructor.
 */
namespace JalviNor.PartCalculate {
	public class PartCalculatePurchased {
		public PartCalculatePurchased() {
		}
	}
}
