using System.Collections.Generic;


namespace IxmeFen.Objects
{
/// <summary>
/// Format for field display.
/// </summary>
public class ObjFmtDisplay
	{
	/// <summary>
	/// Gets the current.
	/// </summary>
	/// <value>
	/// The current.
	/// </value>
	public static ObjFmtDisplay Current => s_current ??= new ObjFmtDisplay();

	/// <summary>
	/// Initializes a new instance of the <see cref="ObjFmtDisplay"/> class.
	/// </summary>
	public ObjFmtDisplay()
		{
		// The order of entries is the contract: each position must line up with the integer value
		// of the matching display enum member, so insert or remove only in step with that enum.
		var lst = new List<string>();
		lst.Add("{0}");
		lst.Add("");
		// The custom format puts the first glyph for positive numbers and the second for negative
		// numbers; zero falls back to the first section.
		lst.Add("{0:√;―}");
		lst.Add("{0:yyyy-MM-dd}");
		lst.Add("{0:s}");
		lst.Add("{0:N}");
		// Positive alignment pads on the left (right-justified), negative alignment pads on the
		// right; for example "{0,-4}" turns "ab" into "ab  ".
		lst.Add("{0,8}");
		lst.Add("{0,4}");
		lst.Add("{0,1}");
		lst.Add("{0,-2}");
		lst.Add("{0,-4}");
		lst.Add("{0,-6}");
		lst.Add("{0,-8}");
		lst.Add("{0,-10}");
		lst.Add("{0,-12}");
		lst.Add("{0,-14}");
		lst.Add("{0,-16}");
		lst.Add("{0,-20}");
		lst.Add("{0,-24}");
		lst.Add("{0,-32}");
		lst.Add("{0,-48}");
		lst.Add("{0,-64}");

		m_arrDisplay = lst.ToArray();
		}

	/// <summary>
	/// Gets the <see cref="string"/>
	/// </summary>
	/// <value>
	/// The <see cref="string"/>.
	/// </value>
	/// <param name="index">Display type</param>
	public string this[EObjFldDisplay index] => m_arrDisplay[(int)index];

	/// <summary>
	/// Lazily created without locking, so two threads on first access may each build an instance;
	/// the tables they build are identical.
	/// </summary>
	private static ObjFmtDisplay s_current;
	private string[] m_arrDisplay;
	}
}
