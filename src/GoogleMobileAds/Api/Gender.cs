/*
 * Lists gender values, with zero meaning the gender is unknown.
 */
namespace GoogleMobileAds.Api {
	public enum Gender {
		Unknown = 0,
		Male = 1,
		Female = 2
	}
}
