/*
 * Declares the delegate types that views and the navigation tree use to raise events; each takes
 * the sender, UpdateDataDelegate adds EventArgs, the two Show delegates add a bool flag, and all
 * return void.
 */
using System;

namespace Galdevia.JalvaNo.SecurityManager
{
    // delegates for progress bar and data format changes

    public delegate void UpdateDataDelegate(object sender, EventArgs e);
    public delegate void ShowNavigation(object sender, bool bShow);
    public delegate void ShowSummary(object sender, bool bShow);
    public delegate void FireDirty(object sender);
    public delegate void CancelChanges(object sender);

    //nav tree

    public delegate void CreateUserDelegate(object sender);
    /// <summary>
    /// The user and group delegates pass only the sender, so a handler must find the affected user
    /// or group itself.
    /// </summary>
    public delegate void CreateGroupDelegate(object sender);
    public delegate void DeleteUserDelegate(object sender);
    public delegate void DeleteGroupDelegate(object sender);
    public delegate void MoveNextUserDelegate(object sender);
    public delegate void MoveNextGroupDelegate(object sender);
    public delegate void MovePreviousUserDelegate(object sender);
    public delegate void MovePreviousGroupDelegate(object sender);

}
