/*
 * Stamps an IHaveDateModified with the current UTC time through its own SetDateModified.
 */
using System;

namespace Lanritra.Data {
	public static class IHaveDateModifiedExtensions {
		public static void SetDateModified(this IHaveDateModified @this) {
			@this.SetDateModified(DateTimeOffset.UtcNow);
		}
	}

}
