/*
 * Declares an empty class with no members in this namespace.
 */
namespace DentedPixel {
	public class LeanDummy {
	}
}
