/*
 * Builds binding path names for an editor control from its ObjBinding attached values and a field
 * object: GetObjBindingNames returns the parts as an array, and GetObjFieldBindingName joins them
 * with a dot. Both require the control to implement IEditorBinding and throw otherwise.
 */
using System;
using System.Collections.Generic;
using System.Windows;

namespace IxmeFen.Mvvm
{
  using List;
  using XamlMvvm;
  using XamlConverter;

  using WpfComboBox = System.Windows.Controls.ComboBox;

  public class ObjBindHelper
  {
    //--------------------------------------------------
    public static string[] GetObjBindingNames(DependencyObject editorBinding, object objField)
    {
      var rslt = new List<string>();

      if (editorBinding is IEditorBinding)
      {
        string objSrc = ObjBinding.GetObjSource(editorBinding).ToString();
        // A string field counts as a root binding, so the object source is dropped even when
        // UseVMRoot is false.
        bool isRoot = ObjBinding.GetUseVMRoot(editorBinding) || objField is string;
        string fieldName = objField.ToString();

        // For example, source "Order" and field "Name" give ["Order","Name"] when not root, and
        // ["Name"] when root.
        if (!isRoot && objSrc.IsUsed()) {
          rslt.Add(objSrc);
        }
        rslt.Add(fieldName);
      }
      else {
        throw new Exception("IEditorBinding is missing");
      }
      return rslt.ToArray();
    }

    //--------------------------------------------------
    public static string GetObjFieldBindingName(DependencyObject editorBinding, object objField)
    {
      string rslt = string.Empty;

      if (editorBinding is IEditorBinding)
      {
        string objSrc = ObjBinding.GetObjSource(editorBinding).ToString();
        bool isRoot = ObjBinding.GetUseVMRoot(editorBinding) || objField is string;
        string fieldName = objField.ToString();
        
        if (!isRoot && objSrc.IsUsed()) 
        {
          // Same rule as GetObjBindingNames, joined into one path: "Order" and "Name" give
          // "Order.Name".
          rslt = string.Format("{0}.{1}", objSrc, fieldName);
        }
        else { 
          rslt = fieldName; 
        }
      }
      else {
        throw new Exception("IEditorBinding is missing");
      }
      return rslt;
    }
  } // eof public class ObjBindHelper
}
