// Stand-in for the Google Mobile Ads plug-in: an ad request and its builder, the banner size and
// the failure event's arguments.
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Api {

	// Holds what the builder set.
	public class AdRequest {
		public List<string> Keywords { get; } = new List<string> ();
		public Dictionary<string, string> Extras { get; } = new Dictionary<string, string> ();
		public Gender? Gender { get; private set; }
		public DateTime? Birthday { get; private set; }
		public bool? ChildDirected { get; private set; }

		public class Builder {
			readonly AdRequest request = new AdRequest ();

			public Builder AddKeyword (string keyword) {
				request.Keywords.Add (keyword);
				return this;
			}

			public Builder SetGender (Gender gender) {
				request.Gender = gender;
				return this;
			}

			public Builder SetBirthday (DateTime birthday) {
				request.Birthday = birthday;
				return this;
			}

			public Builder TagForChildDirectedTreatment (bool tagForChildDirectedTreatment) {
				request.ChildDirected = tagForChildDirectedTreatment;
				return this;
			}

			public Builder AddExtra (string key, string value) {
				request.Extras[key] = value;
				return this;
			}

			/// <summary>
			/// Gives the same request on each call, so later builder calls change it too; the
			/// plug-in builds a new request each time.
			/// </summary>
			public AdRequest Build () {
				return request;
			}
		}
	}

	public class AdSize {
		public static readonly AdSize SmartBanner = new AdSize ();
	}

	public class AdFailedToLoadEventArgs : EventArgs {
		public string Message { get; set; }
	}
}
