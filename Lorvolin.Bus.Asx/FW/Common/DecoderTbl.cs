/*
 * Maps XML for XmlSerializer: a comp element with integer id and resolutionid attributes holds
 * repeated bitrate children, each carrying four integer attributes.
 */
using System.Xml.Serialization;
using System.Collections.Generic;

namespace Lorvolin.Bus.Asx.FW.Common
{
	// Class that maps to how the XML structure looks
	public class comp
	{
		[XmlAttribute("id")]
		public int id { get; set; }
		
		[XmlAttribute("resolutionid")]
		public int resolutionid { get; set; }
		
		/// <summary>
		/// XmlElement on a list means the bitrate elements sit directly inside comp with no
		/// wrapping element, and each one becomes one list entry.
		/// </summary>
		[XmlElement("bitrate")]
		public List<bitrate> bitratelist { get; set; }
	}
	
	public class bitrate
	{
		[XmlAttribute("quality")]
		public int quality { get; set; }
		
		[XmlAttribute("rate")]
		public int rate { get; set; }

		[XmlAttribute("value")]
		public int value { get; set; }

		[XmlAttribute("smartCoding")]
		public int smartCoding { get; set; }
	}
}
