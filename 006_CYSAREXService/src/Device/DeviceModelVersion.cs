/*
 * Parses a device model string such as "iPad4,1" into a device family and a major and minor
 * number, and orders two values only when they share a family. The constructor removes the family
 * name and splits the rest on the comma. The operators compare Major first and Minor only on a
 * tie.
 */
using System;

namespace CYSAREX.Service.Device {
	public  class DeviceModelVersion {
		public DeviceModelVersion (string deviceModel) {
			Major = 0;
			Minor = 0;
			// s stays empty when no family name matches, so Split yields one part, Major and Minor
			// stay 0 and Type keeps the enum's default of 0.
			string s = "";
			if (deviceModel.Contains("iPad")) {
				Type = DeviceType.iPad;
				s = deviceModel.Replace("iPad","");
			} else if (deviceModel.Contains("iPhone")) {
				Type = DeviceType.iPhone;
				s = deviceModel.Replace("iPhone","");
			} else if (deviceModel.Contains("iPod")) {
				Type = DeviceType.iPod;
				s = deviceModel.Replace("iPod","");
			} else if (deviceModel.Contains("AppleTV")) {
				Type = DeviceType.AppleTV;
				s = deviceModel.Replace("AppleTV","");
			}
			// Only exactly two comma-separated parts are parsed: "iPhone10,3" gives Major 10 and
			// Minor 3, and a part that TryParse rejects leaves that field at 0.
			string[] versions = s.Split(new Char[] { ',' });
			if (versions.Length == 2)
			{
				int.TryParse (versions [0], out Major);
				int.TryParse (versions [1], out Minor);
			}
		}

		public DeviceType Type;
		public int Major;
		public int Minor;

		public enum DeviceType
		{
			iPhone = 1,
			iPad = 2,
			iPod = 3,
			AppleTV = 4,
	   	}

		/// <summary>
		/// Different families give false, so neither operator orders an iPad against an iPhone. For
		/// example, 7,2 &lt; 8,1 by Major, and 8,1 &lt; 8,4 by Minor.
		/// </summary>
		public static bool operator <(DeviceModelVersion v1, DeviceModelVersion v2)
		{
			if (v1.Type != v2.Type)
				return false;
			if (v1.Major < v2.Major)
				return true;
			else if (v1.Major == v2.Major)
			{
				if (v1.Minor < v2.Minor)
					return true;
				else
					return false;
			}
			else
				return false;
		}

		public static bool operator >(DeviceModelVersion v1, DeviceModelVersion v2)
		{
			if (v1.Type != v2.Type)
				return false;
			// Greater-than swaps the arguments of less-than, so equal versions give false both
			// ways.
			if (!(v2 < v1))
				return false;
			else
				return true;
		}
	}
}
