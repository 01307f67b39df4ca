/*
 * Finds a running CorelDRAW process and uses COM to set the font of the active text shape's story,
 * reporting the outcome as a CorelDrawErrorType. Each namespace holds a static CorelDrawManager
 * class tied to one set of versioned interop types and one class ID. In each class,
 * GetCurrentProcess checks for a process named CorelDRW and creates the COM object, and IsRunning
 * and SetSelectionFont build on it. SetSelectionFontMultiVersion reads the running executable's
 * path and forwards to the namespace whose version marker the path contains. No state is kept
 * between calls, so every call creates a new COM object.
 */
using Corel.Interop.CorelDRAW;
using syneTia;
using norriNiaCorelDrawCommonLibrary;
using System;
using System.Runtime.InteropServices;

namespace quameRo
{
	/// <summary>
	/// The unversioned manager, which works with the base Application interop types. Its
	/// SetSelectionFontMultiVersion calls the versioned managers rather than its own
	/// SetSelectionFont. ComVisible(false) keeps the class from being exposed to COM.
	/// </summary>
	[ComVisible(false)]
	public static class CorelDrawManager
	{
		/// <summary>
		/// Console check that creates the COM object without first looking for a CorelDRW process
		/// and prints the active shape. For a text shape it sets the story font to a fixed name and
		/// prints that name, because an assignment expression yields the value assigned. With no
		/// active shape, reading Type throws, and only the exception message is printed.
		/// </summary>
		public static void Test()
		{
			try
			{
				Type type = Marshal.GetTypeFromCLSID(new Guid("F3110002-1771-7086-4DFA-3A9E19087E76"));
				Application application = (Application)Activator.CreateInstance(type);
				Corel.Interop.VGCore.Shape activeShape = application.ActiveShape;
				Console.WriteLine(activeShape);
				if (activeShape.Type == Corel.Interop.VGCore.cdrShapeType.cdrTextShape)
				{
					Console.WriteLine(activeShape.Text.Story.Font = "汉仪尚巍手书W");
				}
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.Message);
			}
		}

		/// <summary>
		/// Returns true when GetCurrentProcess produced an application object. It returns false
		/// both when no CorelDRW process exists and when creating the COM object failed, because
		/// that method returns null in each case.
		/// </summary>
		public static bool IsRunning()
		{
			bool result;
			try
			{
				result = (GetCurrentProcess() != null);
			}
			catch (Exception)
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Sets the font of the whole story of the active text shape, not of a character range
		/// within it, and returns the story's text through content. It returns NoRunning when no
		/// application object could be obtained. It returns LayerError when there is no active
		/// shape, the shape is not text, or it has no Text object, and None on success.
		/// </summary>
		public static CorelDrawErrorType SetSelectionFont(string fontName, out string content)
		{
			// An out parameter must be assigned before any return, so every failure path hands
			// back an empty string.
			content = "";
			Application application = GetCurrentProcess();
			if (application == null)
			{
				return CorelDrawErrorType.NoRunning;
			}
			Corel.Interop.VGCore.Shape activeShape = application.ActiveShape;
			// The null test comes first, so short-circuit evaluation never reads Type on a missing
			// shape.
			if (activeShape == null || activeShape.Type != Corel.Interop.VGCore.cdrShapeType.cdrTextShape)
			{
				return CorelDrawErrorType.LayerError;
			}
			Corel.Interop.VGCore.Text text = activeShape.Text;
			if (text == null)
			{
				return CorelDrawErrorType.LayerError;
			}
			text.Story.Font = fontName;
			// This is read after the font is set, so the returned text is the story as it stands
			// after the change.
			content = text.Story.Text;
			return CorelDrawErrorType.None;
		}

		/// <summary>
		/// Picks the versioned manager from the running executable's path so that the interop
		/// interfaces match the installed release. For example, a path containing "2018" but
		/// neither "2020" nor "2019" reaches lanteVia. If no marker is found, it returns Version
		/// without creating any COM object.
		/// </summary>
		public static CorelDrawErrorType SetSelectionFontMultiVersion(string fontName, out string content)
		{
			content = "";
			string processExecutablePath = ProcessManager.GetProcessExecutablePath("CorelDRW");
			// The checks run in this order and the first match wins, so a path that contains both
			// "2020" and "2019" is handled by the 2020 branch. Year markers are compared as
			// written, while the x7 and x8 markers are lower-cased first, so "X8" and "x8" both
			// match; x7 goes before x8, as "(x86)" in a 32-bit X7's path holds "x8".
			if (processExecutablePath.Contains("2020"))
			{
				return ixsaRo.CorelDrawManager.SetSelectionFont(fontName, out content);
			}
			if (processExecutablePath.Contains("2019"))
			{
				return zendaZa.CorelDrawManager.SetSelectionFont(fontName, out content);
			}
			if (processExecutablePath.Contains("2018"))
			{
				return lanteVia.CorelDrawManager.SetSelectionFont(fontName, out content);
			}
			if (processExecutablePath.Contains("2017"))
			{
				return bralaZa.CorelDrawManager.SetSelectionFont(fontName, out content);
			}
			if (processExecutablePath.ToLower().Contains("x7"))
			{
				return aldeRio.CorelDrawManager.SetSelectionFont(fontName, out content);
			}
			if (processExecutablePath.ToLower().Contains("x8"))
			{
				return zenteTec.CorelDrawManager.SetSelectionFont(fontName, out content);
			}
			return CorelDrawErrorType.Version;
		}

		/// <summary>
		/// Returns null when no process named CorelDRW is found, or when creating the COM object or
		/// casting it to Application throws. The exception message is written to the console and
		/// not rethrown, so callers get null rather than an exception.
		/// </summary>
		private static Application GetCurrentProcess()
		{
			Application application = null;
			try
			{
				if (ProcessManager.GetProcessByName("CorelDRW") != null)
				{
					// The class ID is resolved to a Type on every call and nothing is cached, so
					// each caller works with its own newly created COM object.
					Type type = Marshal.GetTypeFromCLSID(new Guid("F3110002-1771-7086-4DFA-3A9E19087E76"));
					application = (Application)Activator.CreateInstance(type);
				}
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.Message);
			}
			return application;
		}
	}
}

namespace zendaZa
{
	/// <summary>
	/// The 2019 manager follows the same flow as the unversioned one but uses the 2019 interop
	/// interfaces and its own class ID. The dispatcher routes here when the path contains "2019"
	/// and not "2020". It has no Test method.
	/// </summary>
	[ComVisible(false)]
	public static class CorelDrawManager
	{
		public static bool IsRunning()
		{
			bool result;
			try
			{
				result = (GetCurrentProcess() != null);
			}
			catch (Exception)
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Mirrors the unversioned SetSelectionFont step for step, so NoRunning, LayerError and
		/// None carry the same meanings here.
		/// </summary>
		public static CorelDrawErrorType SetSelectionFont(string fontName, out string content)
		{
			content = "";
			Application2019 application = GetCurrentProcess();
			if (application == null)
			{
				return CorelDrawErrorType.NoRunning;
			}
			Corel.Interop.VGCore.Shape2019 activeShape = application.ActiveShape;
			// The type is compared against the 2019 shape-type enum, matching the Shape2019 value
			// it is read from.
			if (activeShape == null || activeShape.Type != Corel.Interop.VGCore.cdrShapeType2019.cdrTextShape)
			{
				return CorelDrawErrorType.LayerError;
			}
			Corel.Interop.VGCore.Text2019 text = activeShape.Text;
			if (text == null)
			{
				return CorelDrawErrorType.LayerError;
			}
			text.Story.Font = fontName;
			content = text.Story.Text;
			return CorelDrawErrorType.None;
		}

		/// <summary>
		/// If the created object cannot be cast to Application2019, the exception is caught and the
		/// method returns null, which SetSelectionFont reports as NoRunning.
		/// </summary>
		private static Application2019 GetCurrentProcess()
		{
			Application2019 application = null;
			try
			{
				if (ProcessManager.GetProcessByName("CorelDRW") != null)
				{
					Type type = Marshal.GetTypeFromCLSID(new Guid("1F880002-01A1-470B-A07E-FF9136793812"));
					application = (Application2019)Activator.CreateInstance(type);
				}
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.Message);
			}
			return application;
		}
	}
}

namespace ixsaRo
{
	/// <summary>
	/// The 2020 manager is the first one checked in the dispatch order. Like the 2019 manager, it
	/// has only IsRunning, SetSelectionFont and its private accessor.
	/// </summary>
	[ComVisible(false)]
	public static class CorelDrawManager
	{
		public static bool IsRunning()
		{
			bool result;
			try
			{
				result = (GetCurrentProcess() != null);
			}
			catch (Exception)
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Returns the same three outcomes as the other managers, using the 2020 shape, text and
		/// enum types throughout.
		/// </summary>
		public static CorelDrawErrorType SetSelectionFont(string fontName, out string content)
		{
			content = "";
			Application2020 application = GetCurrentProcess();
			if (application == null)
			{
				return CorelDrawErrorType.NoRunning;
			}
			Corel.Interop.VGCore.Shape2020 activeShape = application.ActiveShape;
			if (activeShape == null || activeShape.Type != Corel.Interop.VGCore.cdrShapeType2020.cdrTextShape)
			{
				return CorelDrawErrorType.LayerError;
			}
			Corel.Interop.VGCore.Text2020 text = activeShape.Text;
			if (text == null)
			{
				return CorelDrawErrorType.LayerError;
			}
			text.Story.Font = fontName;
			content = text.Story.Text;
			return CorelDrawErrorType.None;
		}

		/// <summary>
		/// Uses its own class ID and casts to Application2020. A failure in either step is logged
		/// and turned into a null return.
		/// </summary>
		private static Application2020 GetCurrentProcess()
		{
			Application2020 application = null;
			try
			{
				if (ProcessManager.GetProcessByName("CorelDRW") != null)
				{
					Type type = Marshal.GetTypeFromCLSID(new Guid("F3150002-2C6D-4630-B100-8F6EE502AF96"));
					application = (Application2020)Activator.CreateInstance(type);
				}
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.Message);
			}
			return application;
		}
	}
}

namespace aldeRio
{
	/// <summary>
	/// The X7 manager is reached when the lower-cased path contains "x7" and no year marker. Test
	/// and GetCurrentProcess use the same class ID, so Test reaches the same COM class, though it
	/// skips the process check.
	/// </summary>
	[ComVisible(false)]
	public static class CorelDrawManager
	{
		/// <summary>
		/// Same console check as the unversioned Test, using the X7 interfaces. Any failure,
		/// including a missing active shape, ends with only the exception message printed.
		/// </summary>
		public static void Test()
		{
			try
			{
				Type type = Marshal.GetTypeFromCLSID(new Guid("2FBA0002-B5E2-C3B0-412E-C843C16BAFDB"));
				ApplicationX7 application = (ApplicationX7)Activator.CreateInstance(type);
				Corel.Interop.VGCore.ShapeX7 activeShape = application.ActiveShape;
				Console.WriteLine(activeShape);
				if (activeShape.Type == Corel.Interop.VGCore.cdrShapeTypeX7.cdrTextShape)
				{
					Console.WriteLine(activeShape.Text.Story.Font = "汉仪尚巍手书W");
				}
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.Message);
			}
		}

		public static bool IsRunning()
		{
			bool result;
			try
			{
				result = (GetCurrentProcess() != null);
			}
			catch (Exception)
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// The same guard sequence runs against the X7 types. The font applies to the entire story,
		/// and content is filled only on success.
		/// </summary>
		public static CorelDrawErrorType SetSelectionFont(string fontName, out string content)
		{
			content = "";
			ApplicationX7 application = GetCurrentProcess();
			if (application == null)
			{
				return CorelDrawErrorType.NoRunning;
			}
			Corel.Interop.VGCore.ShapeX7 activeShape = application.ActiveShape;
			if (activeShape == null || activeShape.Type != Corel.Interop.VGCore.cdrShapeTypeX7.cdrTextShape)
			{
				return CorelDrawErrorType.LayerError;
			}
			Corel.Interop.VGCore.TextX7 text = activeShape.Text;
			if (text == null)
			{
				return CorelDrawErrorType.LayerError;
			}
			text.Story.Font = fontName;
			content = text.Story.Text;
			return CorelDrawErrorType.None;
		}

		private static ApplicationX7 GetCurrentProcess()
		{
			ApplicationX7 application = null;
			try
			{
				if (ProcessManager.GetProcessByName("CorelDRW") != null)
				{
					Type type = Marshal.GetTypeFromCLSID(new Guid("2FBA0002-B5E2-C3B0-412E-C843C16BAFDB"));
					application = (ApplicationX7)Activator.CreateInstance(type);
				}
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.Message);
			}
			return application;
		}
	}
}

namespace zenteTec
{
	/// <summary>
	/// The X8 manager is reached only when no year marker and no "x7" match the path, because the
	/// x7 check runs earlier.
	/// </summary>
	[ComVisible(false)]
	public static class CorelDrawManager
	{
		public static void Test()
		{
			try
			{
				Type type = Marshal.GetTypeFromCLSID(new Guid("4E4E0002-E433-42C9-BE39-58651B76C3C3"));
				ApplicationX8 application = (ApplicationX8)Activator.CreateInstance(type);
				Corel.Interop.VGCore.ShapeX8 activeShape = application.ActiveShape;
				Console.WriteLine(activeShape);
				if (activeShape.Type == Corel.Interop.VGCore.cdrShapeTypeX8.cdrTextShape)
				{
					Console.WriteLine(activeShape.Text.Story.Font = "汉仪尚巍手书W");
				}
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.Message);
			}
		}

		public static bool IsRunning()
		{
			bool result;
			try
			{
				result = (GetCurrentProcess() != null);
			}
			catch (Exception)
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Behaves like the other versions, using X8 shape and text types. On any failure, content
		/// stays empty.
		/// </summary>
		public static CorelDrawErrorType SetSelectionFont(string fontName, out string content)
		{
			content = "";
			ApplicationX8 application = GetCurrentProcess();
			if (application == null)
			{
				return CorelDrawErrorType.NoRunning;
			}
			Corel.Interop.VGCore.ShapeX8 activeShape = application.ActiveShape;
			if (activeShape == null || activeShape.Type != Corel.Interop.VGCore.cdrShapeTypeX8.cdrTextShape)
			{
				return CorelDrawErrorType.LayerError;
			}
			Corel.Interop.VGCore.TextX8 text = activeShape.Text;
			if (text == null)
			{
				return CorelDrawErrorType.LayerError;
			}
			text.Story.Font = fontName;
			content = text.Story.Text;
			return CorelDrawErrorType.None;
		}

		/// <summary>
		/// Checks for the process first, then creates and casts the COM object. A null result means
		/// either step did not succeed.
		/// </summary>
		private static ApplicationX8 GetCurrentProcess()
		{
			ApplicationX8 application = null;
			try
			{
				if (ProcessManager.GetProcessByName("CorelDRW") != null)
				{
					Type type = Marshal.GetTypeFromCLSID(new Guid("4E4E0002-E433-42C9-BE39-58651B76C3C3"));
					application = (ApplicationX8)Activator.CreateInstance(type);
				}
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.Message);
			}
			return application;
		}
	}
}

namespace bralaZa
{
	/// <summary>
	/// The 2017 manager is reached when the path contains "2017" but none of the later years
	/// checked before it.
	/// </summary>
	[ComVisible(false)]
	public static class CorelDrawManager
	{
		public static void Test()
		{
			try
			{
				Type type = Marshal.GetTypeFromCLSID(new Guid("504F0002-A0A8-4170-9260-C9E0B3AE5C18"));
				Application2017 application = (Application2017)Activator.CreateInstance(type);
				Corel.Interop.VGCore.Shape2017 activeShape = application.ActiveShape;
				Console.WriteLine(activeShape);
				if (activeShape.Type == Corel.Interop.VGCore.cdrShapeType2017.cdrTextShape)
				{
					Console.WriteLine(activeShape.Text.Story.Font = "汉仪尚巍手书W");
				}
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.Message);
			}
		}

		public static bool IsRunning()
		{
			bool result;
			try
			{
				result = (GetCurrentProcess() != null);
			}
			catch (Exception)
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Keeps the shared sequence: application, then active shape, then its text. It sets the
		/// font before reading back the story text.
		/// </summary>
		public static CorelDrawErrorType SetSelectionFont(string fontName, out string content)
		{
			content = "";
			Application2017 application = GetCurrentProcess();
			if (application == null)
			{
				return CorelDrawErrorType.NoRunning;
			}
			Corel.Interop.VGCore.Shape2017 activeShape = application.ActiveShape;
			if (activeShape == null || activeShape.Type != Corel.Interop.VGCore.cdrShapeType2017.cdrTextShape)
			{
				return CorelDrawErrorType.LayerError;
			}
			Corel.Interop.VGCore.Text2017 text = activeShape.Text;
			if (text == null)
			{
				return CorelDrawErrorType.LayerError;
			}
			text.Story.Font = fontName;
			content = text.Story.Text;
			return CorelDrawErrorType.None;
		}

		/// <summary>
		/// Test and this accessor share one class ID, so both create the same registered COM class.
		/// </summary>
		private static Application2017 GetCurrentProcess()
		{
			Application2017 application = null;
			try
			{
				if (ProcessManager.GetProcessByName("CorelDRW") != null)
				{
					Type type = Marshal.GetTypeFromCLSID(new Guid("504F0002-A0A8-4170-9260-C9E0B3AE5C18"));
					application = (Application2017)Activator.CreateInstance(type);
				}
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.Message);
			}
			return application;
		}
	}
}

namespace lanteVia
{
	/// <summary>
	/// The 2018 manager is reached when the path contains "2018" and neither "2020" nor "2019".
	/// </summary>
	[ComVisible(false)]
	public static class CorelDrawManager
	{
		public static void Test()
		{
			try
			{
				Type type = Marshal.GetTypeFromCLSID(new Guid("F3110002-1771-7086-4DFA-3A9E19087E76"));
				Application2018 application = (Application2018)Activator.CreateInstance(type);
				Corel.Interop.VGCore.Shape2018 activeShape = application.ActiveShape;
				Console.WriteLine(activeShape);
				if (activeShape.Type == Corel.Interop.VGCore.cdrShapeType2018.cdrTextShape)
				{
					Console.WriteLine(activeShape.Text.Story.Font = "汉仪尚巍手书W");
				}
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.Message);
			}
		}

		public static bool IsRunning()
		{
			bool result;
			try
			{
				result = (GetCurrentProcess() != null);
			}
			catch (Exception)
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Same three outcomes as the other versions, using the 2018 types. The text returned is
		/// the full story after the font change.
		/// </summary>
		public static CorelDrawErrorType SetSelectionFont(string fontName, out string content)
		{
			content = "";
			Application2018 application = GetCurrentProcess();
			if (application == null)
			{
				return CorelDrawErrorType.NoRunning;
			}
			Corel.Interop.VGCore.Shape2018 activeShape = application.ActiveShape;
			if (activeShape == null || activeShape.Type != Corel.Interop.VGCore.cdrShapeType2018.cdrTextShape)
			{
				return CorelDrawErrorType.LayerError;
			}
			Corel.Interop.VGCore.Text2018 text = activeShape.Text;
			if (text == null)
			{
				return CorelDrawErrorType.LayerError;
			}
			text.Story.Font = fontName;
			content = text.Story.Text;
			return CorelDrawErrorType.None;
		}

		/// <summary>
		/// Like the other accessors, it logs any exception to the console and returns null instead
		/// of rethrowing.
		/// </summary>
		private static Application2018 GetCurrentProcess()
		{
			Application2018 application = null;
			try
			{
				if (ProcessManager.GetProcessByName("CorelDRW") != null)
				{
					Type type = Marshal.GetTypeFromCLSID(new Guid("F3110002-1771-7086-4DFA-3A9E19087E76"));
					application = (Application2018)Activator.CreateInstance(type);
				}
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.Message);
			}
			return application;
		}
	}
}
