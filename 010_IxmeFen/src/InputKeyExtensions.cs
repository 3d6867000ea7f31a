/*
 * Classifies WPF keys: navigation, edit exit, clipboard, digit, delete and decimal separator keys.
 * It also turns a key event into the character it stands for. Each test reads only the Key value,
 * except the clipboard test, which reads the live Ctrl state, and the string helper, which reads
 * the event's Shift modifier.
 */
using System;
using System.Globalization;
using System.Windows.Input;

public static class InputKeyExtensions
{
   //-------------------------------------------------------------------
   /// <summary>IsCursorOrTabKey. </summary>
   public static bool IsCursorOrTabKey(this Key inputKey)
   {
      return (
         inputKey == Key.Left|| 
         inputKey == Key.Up|| 
         inputKey == Key.Right|| 
         inputKey == Key.Down|| 
         inputKey == Key.PageUp|| 
         inputKey == Key.PageDown|| 
         inputKey == Key.Home|| 
         inputKey == Key.End|| 
         inputKey == Key.Tab
      );
   }
   public static bool IsCellEditExitKey(this Key inputKey, bool isMultiLine)
   { 
      Boolean retVal = false;
      retVal = (retVal || inputKey == Key.Escape);
      // In a multi-line editor, Enter, Up, Down, Home and End stay inside the text, so they end
      // editing only in single-line mode. Escape, PageUp, PageDown and Tab end it in both modes.
      // Example: Key.Down gives true when isMultiLine is false and false when it is true.
      if(! isMultiLine)
      { 
         retVal = (retVal || inputKey == Key.Enter);
         retVal = (retVal || inputKey == Key.Enter);
         retVal = (retVal || inputKey == Key.Up);
         retVal = (retVal || inputKey == Key.Down);
         retVal = (retVal || inputKey == Key.Home);
         retVal = (retVal || inputKey == Key.End);
      }
      retVal = (retVal || inputKey == Key.PageUp);
      retVal = (retVal || inputKey == Key.PageDown);
      retVal = (retVal || inputKey == Key.Tab);
      return retVal;
   }
   //-------------------------------------------------------------------
   /// <summary>IsClipboardKey. </summary>
   public static bool IsClipboardKey(this Key inputKey)
   {
		if(inputKey.IsAnyOf(Key.C, Key.X, Key.V))
		{ 
      	// Ctrl is read from the current keyboard state, not from the event, and other modifiers
      	// are not checked, so Ctrl+Shift+V also counts.
      	return (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl));
		}
		return false;
   }
   //-------------------------------------------------------------------
   /// <summary>IsNumberKey. </summary>
   public static bool IsNumberKey(this Key inputKey)
   {
      return (
         (inputKey >= Key.D0 && inputKey <= Key.D9) || 
         (inputKey >= Key.NumPad0 && inputKey <= Key.NumPad9)
         );
   }
   //-------------------------------------------------------------------
   /// <summary>IsDelOrBackspaceKey. </summary>
   public static bool IsDelOrBackspaceKey(this Key inputKey)
   {
      return (inputKey == Key.Delete || inputKey == Key.Back);
   }
   //-------------------------------------------------------------------
   /// <summary>IsDecimalSeparatorKey. </summary>
   public static bool IsDecimalSeparatorKey(this Key inputKey, CultureInfo cultureInfo = null)
   {
      bool retVal = false;
      CultureInfo curCultureInfo = cultureInfo ?? CultureInfo.CurrentCulture;
      switch (inputKey)
      {
         case Key.OemPeriod:
         case Key.Decimal:
         case Key.OemComma:
         {
            // The keypad Decimal key counts for either separator, while the main-row key must
            // match the culture. Example: if the separator is ",", OemComma and Decimal give true
            // and OemPeriod gives false. A culture with any other separator makes every key false.
            if (curCultureInfo.NumberFormat.NumberDecimalSeparator.Equals(","))
            {
               if (inputKey == Key.OemComma || inputKey == Key.Decimal) { retVal = true; }
            }
            else if (curCultureInfo.NumberFormat.NumberDecimalSeparator.Equals("."))
            {
               if (inputKey == Key.Decimal || inputKey == Key.OemPeriod) { retVal = true; }
            }
            break;
         }
      }
      return retVal;
   }
	public static string GetKeyStringVal(this KeyEventArgs keyEventArgs)
	{
		// The key's enumeration name drives the result. Subtract and OemMinus give "-".
		// One-character names such as A give that letter as named. NumPad and D-digit keys give
		// their last character, so NumPad7 and D7 both give "7". Any other key, such as Tab, gives
		// null.
		string retVal = keyEventArgs.Key.ToString();
		if(! string.IsNullOrEmpty(retVal))
		{
			if(keyEventArgs.Key.IsAnyOf(Key.Subtract, Key.OemMinus))
			{
				return "-";
			}
			else if(retVal.Length == 1)
			{
				return retVal;
			}
			else if(retVal.StartsWith("NumPad") || (retVal.Length == 2 && retVal[0] == 'D'))
			{ 
				if(keyEventArgs.KeyboardDevice.Modifiers == ModifierKeys.Shift)
				{ 
					retVal = new String(retVal[retVal.Length - 1], 1).ToUpper();
				}
				else
				{ 
					retVal = new String(retVal[retVal.Length - 1], 1).ToLower();
				}
				return retVal;
			}
		}
		return null;
	}
   public static string GetKeyNumberVal(this KeyEventArgs keyEventArgs)
   { 
      string retVal = keyEventArgs.Key.ToString();
      if(! string.IsNullOrEmpty(retVal))
      { 
         // Unlike GetKeyStringVal, a key that is not a digit returns its full enumeration name;
         // for example, Tab gives "Tab".
         if (retVal.StartsWith("NumPad") || (retVal.Length == 2 && retVal[0] == 'D'))
         {
            retVal = new String(retVal[retVal.Length - 1], 1).ToLower();
         }
         return retVal;
      }
		return null;
   }      
}
