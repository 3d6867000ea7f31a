using System;
using System.Collections.Generic;

namespace IxmeFen.Mvvm
{
  //####################################################################
  // change actions
  public abstract partial class VMBase
  {
    private readonly HashSet<string> m_runningActions = new HashSet<string>();

    //--------------------------------------------------
    /// <summary>
    /// Runs the action that follows a change of propName, unless that action is already running
    /// for the same property (the action may set the property again).
    /// </summary>
    public void PropChangedAction(Action changeAction, string propName)
    {
      if (changeAction == null || !m_runningActions.Add(propName)) { return; }
      try { changeAction(); }
      finally { m_runningActions.Remove(propName); }
    }
  }
}
