using System;
using BrariVan.Application.Framework.WinForms;

namespace BrariVan.Application.TechnicianClient.AddIn.Dashboard
{
  #region Addin Events
  /// <summary>
  /// Class used to carry the addin events/delegates
  /// </summary>
  public sealed class DashboardAddInEvents
  {
    #region Dashboard View related

    /// <summary>
    /// Fires when a dashboard view is added. A <see cref="ViewEventArgs">ViewEventArgs</see> object will
    /// be passed along.
    /// </summary>
    public event EventHandler<ViewEventArgs> DashboardViewAdd;

    /// <summary>
    /// Fires when a dashboard view is removed. A <see cref="ViewEventArgs">ViewEventArgs</see> object will
    /// be passed along.
    /// </summary>
    public event EventHandler<ViewEventArgs> DashboardViewRemove;

    /// <summary>
    /// Fires when a dashboard view is renamed. A <see cref="ViewEventArgs">ViewEventArgs</see> object will
    /// be passed along.
    /// </summary>
    public event EventHandler<ViewEventArgs> DashboardViewRename;

    /// <summary>
    /// Fires when the active dashboard view changes. A <see cref="ViewEventArgs">ViewEventArgs</see> 
    /// object will be passed along.
    /// </summary>
    public event EventHandler<ViewEventArgs> DashboardActiveViewChange;

    /// <summary>
    /// Fires when a dashboard view is edited. A <see cref="ViewEventArgs">ViewEventArgs</see> object will
    /// be passed along.
    /// </summary>
    public event EventHandler<ViewEventArgs> DashboardViewEdit;

    #endregion

    #region Dispose

    /// <summary>
    /// Nulls out the event handlers used in this object.
    /// </summary>
    /// <remarks>
    /// This will allow the subscribing objects to dispose of correctly, since the event handlers
    /// will still retain a reference to that subscriber and will prevent the GC from collecting the
    /// subscriber.
    /// </remarks>
    public void Dispose()
    {

      // After this every fire method below does nothing until handlers subscribe again.
      // Subscribing after Dispose still works, since nothing here blocks it.
      DashboardViewAdd = null;
      DashboardViewRemove = null;
      DashboardViewRename = null;
      DashboardActiveViewChange = null;
      DashboardViewEdit = null;
    }

    #endregion

    #region Add In Event Fire Methods

    /// <summary>
    /// Fires the DashboardViewAdd event with the specified argument
    /// </summary>
    /// <param name="args">The arguments</param>
    public void DashboardViewAdded(object sender, ViewEventArgs args)
    {
      // With no subscribers the event field is null, and invoking it directly would throw
      // NullReferenceException. The check makes firing without listeners a no-op.
      if (DashboardViewAdd != null)
        DashboardViewAdd(sender, args);
    }

    /// <summary>
    /// Fires the DashboardViewEdit event with the specified argument
    /// </summary>
    /// <param name="args">The arguments</param>
    public void DashboardViewModified(object sender, ViewEventArgs args)
    {
      // This method raises DashboardViewEdit. No event is named after "Modified".
      if (DashboardViewEdit != null)
        DashboardViewEdit(sender, args);
    }

    /// <summary>
    /// Fires the DashboardViewRemove event with the specified argument
    /// </summary>
    /// <param name="args">The arguments</param>
    public void DashboardViewRemoved(object sender, ViewEventArgs args)
    {
      if (DashboardViewRemove != null)
      {
        // Handlers run synchronously on the caller's thread, in subscription order. An exception
        // from one handler propagates to the caller and skips the remaining handlers.
        DashboardViewRemove(sender, args);
      }
    }

    /// <summary>
    /// Fires the DashboardViewRename event with the specified argument
    /// </summary>
    /// <param name="args">The arguments</param>
    public void DashboardViewRenamed(object sender, ViewEventArgs args)
    {
      if (DashboardViewRename != null)
      {
        DashboardViewRename(sender, args);
      }
    }

    /// <summary>
    /// Fires the DashboardActiveViewChange event with the specified argument
    /// </summary>
    /// <param name="args">The arguments</param>
    public void DashboardActiveViewChanged(object sender, ViewEventArgs args)
    {
      if (DashboardActiveViewChange != null)
      {
        // The sender is whatever the caller passes, not this object, so subscribers see the
        // original source of the change.
        DashboardActiveViewChange(sender, args);
      }
    }

    #endregion
  }
  #endregion
}
