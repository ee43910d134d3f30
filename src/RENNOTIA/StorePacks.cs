/*
 * Names three store pack sizes as a serializable enum.
 */
using System;

namespace RENNOTIA {

	[Serializable]
	public enum StorePacks {
		STARTER,
		MID,
		BIG
	}
}
