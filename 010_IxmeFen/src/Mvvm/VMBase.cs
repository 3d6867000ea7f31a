/*
 * Abstract view-model base on DependencyObject. It raises INotifyPropertyChanged events, writes
 * backing fields only on a real change, reads properties by name through compiled getters and runs
 * an init/update/shut lifecycle. Property setters call SetPropChanged or CheckPropChanged, which
 * write the field and then raise PropertyChanged with the caller's member name. InitVMData,
 * UpdateVMData and ShutVMData choose the async or sync path from the IsVMAsync* flags. Both paths
 * end in the overridable Inner* methods, which keep IsVMDataReady in step.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Reflection;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;

namespace IxmeFen.Mvvm
{
  using List;
  using Events;
  using Func;
  using Async;

  //####################################################################
  // Auxiliary VM-Functions
  public abstract partial class VMBase : DependencyObject, INotifyPropertyChanged, IVMBase, IDisposable
  {
    /// <summary>
    /// Backing field for PropChanged, created on the first read of the property rather than in a
    /// constructor.
    /// </summary>
    private PropChangedRef m_propChanged = null;
    private bool m_disposed = false;

    public PropChangedRef PropChanged
    {
      get { return m_propChanged ?? (m_propChanged = new PropChangedRef(this)); }
    }

    //--------------------------------------------------
    public void RaisePropChanged(string propName)
    {
      RaisePropChanged(new PropChangedArgs(propName));
    }

    //--------------------------------------------------
    public void RaisePropChanged(params string[] propNames)
    {
      // A null array makes the lifted comparison with null false, so nothing is raised; otherwise
      // one event is raised per name, in array order.
      for (int i = 0; i < propNames?.Length; i++) {
        RaisePropChanged(new PropChangedArgs(propNames[i]));
      }
    }
  }

  //####################################################################
  // Event-Methods
  public abstract partial class VMBase
  {
    public event PropertyChangedEventHandler PropertyChanged = null;

    //--------------------------------------------------
    protected void RaisePropChanged(PropertyChangedEventArgs eArgs)
    {
      // Every overload funnels here, and with no subscribers the null-conditional skips the call.
      PropertyChanged?.Invoke(this, eArgs);
    }
  }

  //####################################################################
  // Dispose-Methods
  public abstract partial class VMBase
  {
    public void Dispose() {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// m_disposed turns later calls into no-ops; the PropChanged helper is only disposed when
    /// disposing is true.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
      if (!m_disposed) {
        m_disposed = true;
        if (disposing) 
        {
          //---- eliminate Subscriber of Event-Raiser
          PropChanged?.Dispose();
        }
      }
    }
  }

  //####################################################################
  // change management
  public abstract partial class VMBase
  {
    /// <summary>
    /// Returns false and does nothing when the default equality comparer finds the values equal.
    /// For example, with field 5, a new value of 5 gives false, while 7 sets the field to 7, raises
    /// PropertyChanged for the calling property and then runs changeAction. The field is written
    /// before the event so handlers read the new value.
    /// </summary>
    public bool SetPropChanged<TResult>(ref TResult curValue, TResult newValue, Action changeAction = null, [CallerMemberName] string propName = "")
    {
      bool rslt = !EqualityComparer<TResult>.Default.Equals(curValue, newValue);
      if (rslt) 
      {
        //---- set value
        curValue = newValue;
        //---- raise property changed
        RaisePropChanged(new PropChangedArgs(propName));
        //---- take care of dependent control
        if (changeAction != null) { changeAction(); }
      }
      return rslt;
    }

    //--------------------------------------------------
    public bool CheckPropChanged<TResult>(ref TResult curValue, TResult newValue, Func<TResult, TResult, (bool isChanged, TResult result)> checkFunc, Action changeAction = null, [CallerMemberName] string propName = "")
    {
      // checkFunc can veto the change (isChanged false returns false without touching the field)
      // or substitute a corrected value, e.g. 120 clamped to 100. The result still passes through
      // SetPropChanged, so a corrected value equal to the current one also yields false.
      TResult propVal = newValue;
      if (checkFunc != null)
      {
        //---- validate new value
        var checkRslt = checkFunc(curValue, newValue);
        if (!checkRslt.isChanged) { return false; }
        //---- set eventual checked new value
        propVal = checkRslt.result;
      }
      //---- set property value
      return SetPropChanged<TResult>(ref curValue, propVal, changeAction, propName);
    }
  }

  //####################################################################
  // property reflection
  public abstract partial class VMBase
  {
    DictTxtOf<GetHandler> m_dictGetHandler = null;

    public TResult GetPropertyValue<TResult>(string propName)
    {
      TResult rslt = default;
      if (m_dictGetHandler == null) { m_dictGetHandler = new DictTxtOf<GetHandler>(); }
      // Looks the getter up by name, passing a factory that searches the runtime type's public and
      // non-public instance properties and compiles a get handler returning object; an unknown
      // name makes the factory yield null.
      var propGet = m_dictGetHandler.GetValue(propName, () =>
      {
        // Ref.: https://dotnetfiddle.net/CYM3LR
        var prop = this.GetType().GetProperty(propName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        if (prop != null) { return MethodCompiler.CreateGetHandler(typeof(object), prop); }
        return null;
      });
      // With no getter the result is default(TResult). Otherwise the object is cast, so TResult
      // must match the property's value type or the cast throws.
      if (propGet != null) { rslt = (TResult)propGet(this); }
      return rslt;
    }
  }

  //####################################################################
  // async-actions
  public abstract partial class VMBase
  {
    //--------------------------------------------------
    public bool IsVMAsyncInit { get; protected set; } = false;

    //--------------------------------------------------
    public bool IsVMAsyncShut { get; protected set; } = false;

    //--------------------------------------------------
    public bool IsVMAsyncUpdate { get; protected set; } = false;

    //--------------------------------------------------
    public bool IsVMDataReady { get; protected set; } = false;

    //--------------------------------------------------
    public void InitVMData(bool awaitAsync = false)
    {
      // IsVMAsyncInit chooses the path; awaitAsync is passed to Fire on the async path and ignored
      // on the sync one.
      if (IsVMAsyncInit) {
        InitVMDataAsync().Fire(awaitAsync);
      }
      else {
        InitVMDataSync();
      }
    }

    //--------------------------------------------------
    public virtual bool InitVMDataSync()
    {
      return InnerInitVMData();
    }

    //--------------------------------------------------
    public virtual Task<bool> InitVMDataAsync()
    {
      return Task.FromResult(InnerInitVMData());
    }

    //--------------------------------------------------
    protected virtual bool InnerInitVMData()
    {
      // Sets IsVMDataReady only once, so a repeated init returns false; VMChildWnd.InitVMDataSync
      // checks this before marking the dialog opened.
      if (!IsVMDataReady) {
        IsVMDataReady = true;
        return true;
      }
      return false;
    }

    //--------------------------------------------------
    public void UpdateVMData(bool awaitAsync)
    {
      if (IsVMAsyncUpdate) {
        UpdateVMDataAsync().Fire(awaitAsync);
      }
      else {
        UpdateVMDataSync();
      }
    }

    //--------------------------------------------------
    public virtual bool UpdateVMDataSync()
    {
      return InnerUpdateVMData();
    }

    //--------------------------------------------------
    public virtual Task<bool> UpdateVMDataAsync()
    {
      return Task.FromResult(InnerUpdateVMData());
    }

    //--------------------------------------------------
    protected virtual bool InnerUpdateVMData()
    {
      // The base update does no work and always reports success.
      return true;
    }

    //--------------------------------------------------
    public void ShutVMData(bool awaitAsync = false)
    {
      if (IsVMAsyncShut) {
        ShutVMDataAsync().Fire(awaitAsync);
      }
      else {
        ShutVMDataSync();
      }
    }

    //--------------------------------------------------
    public virtual bool ShutVMDataSync()
    {
      return InnerShutVMData();
    }

    //--------------------------------------------------
    public virtual Task<bool> ShutVMDataAsync()
    {
      return Task.FromResult(InnerShutVMData());
    }

    //--------------------------------------------------
    protected virtual bool InnerShutVMData()
    {
      // Mirror of InnerInitVMData: only the first shut after a successful init clears
      // IsVMDataReady and returns true.
      if (IsVMDataReady) {
        IsVMDataReady = false;
        return true;
      }
      return false;
    }

    //--------------------------------------------------
    public virtual void UpdateCaption(bool checkHandler) 
    { }
  }

}
