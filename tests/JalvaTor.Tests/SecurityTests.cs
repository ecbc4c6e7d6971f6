/*
 * Tests the static AccessControl state and the EVRARIAWeldSecurity component: logging in and out,
 * roles, and enabling registered components. The current Windows user is logged in with an empty
 * password on the local machine ("."). AccessControl's identity and role are shared by every test,
 * so tests log out or reset the levels as they go. The last test checks that a change notification
 * sent from another thread, and blocked in its Invoke, does not hold locks that other threads
 * need.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using JalvaTor.Security;
using Xunit;

namespace JalvaTor.Tests
{
    public class SecurityTests
    {
        [Fact]
        public void LogInWithExistingUserSetsIdentity()
        {
            bool member = false;
            AccessControl.LogIn(".", Environment.UserName, "", ref member);
            try
            {
                Assert.Equal(Environment.UserName, AccessControl.CurIdentity.Name);
            }
            finally
            {
                // In finally, so a failed assertion never leaves a logged-in identity for the next
                // test.
                AccessControl.LogOut();
            }
        }

        [Fact]
        public void LogInWithUnknownUserThrowsAndLeavesLoggedOut()
        {
            bool member = false;
            // Logging in first shows that the failed login below clears an existing identity, not
            // just an empty one.
            AccessControl.LogIn(".", Environment.UserName, "", ref member);
            var e = Assert.Throws<Win32Exception>(() => AccessControl.LogIn(".", "no_such_user_jt", "", ref member));
            // 1326 is the Win32 logon-failure error code.
            Assert.Equal(1326, e.NativeErrorCode);
            Assert.Null(AccessControl.CurIdentity);
        }

        [Fact]
        public void LogOutResetsRolesToNone()
        {
            AccessControl.ResetAuthorizationLevels(true);
            Assert.Equal(UserRole.Engineer, AccessControl.CurRole);
            AccessControl.LogOut();
            Assert.Equal(UserRole.None, AccessControl.CurRole);
            Assert.False(AccessControl.HasAuthorizationLevel(UserRole.Engineer));
        }

        [Fact]
        public void ComponentEnabledOnlyWhenUserHasTheRoleItsFunctionNeeds()
        {
            AccessControl.LogOut();
            using (var security = new EVRARIAWeldSecurity())
            using (var item = new ToolStripMenuItem())
            {
                security.SetFunctionGroup(item, new[] { Function.None });
                // Assigning the configuration re-evaluates registered components at once: Enabled
                // follows with no other call.
                EVRARIAWeldSecurity.Configuration = new Dictionary<Function, UserRole> { { Function.None, UserRole.Engineer } };
                Assert.False(item.Enabled);
                EVRARIAWeldSecurity.Configuration = new Dictionary<Function, UserRole> { { Function.None, UserRole.None } };
                Assert.True(item.Enabled);
            }
        }

        [Fact]
        public void SetCanEnableFalseDisablesWhateverTheRole()
        {
            AccessControl.ResetAuthorizationLevels(true);
            using (var security = new EVRARIAWeldSecurity())
            using (var item = new ToolStripMenuItem())
            {
                security.SetFunctionGroup(item, new[] { Function.None });
                Assert.True(item.Enabled);
                // Disabling takes precedence over the role the Engineer has.
                security.SetCanEnable(item, false);
                Assert.False(item.Enabled);
            }

            AccessControl.LogOut();
        }

        [Fact]
        public void NotifyUserChangedFromAnotherThreadWaitsForTheWindowWithoutHoldingItsLocks()
        {
            using (var security = new EVRARIAWeldSecurity())
            using (var control = new Control())
            using (var item = new ToolStripMenuItem())
            {
                // Creating the handle lets the notifying thread Invoke onto this thread.
                _ = control.Handle;
                security.SetCanEnable(control, true);
                Exception error = null;
                var notify = new Thread(() => { try { EVRARIAWeldSecurity.NotifyUserChanged(); } catch (Exception ex) { error = ex; } });
                notify.Start();
                // Not pumping, so the notifying thread stays in its Invoke to this thread.
                Assert.True(SpinWait.SpinUntil(() => (notify.ThreadState & ThreadState.WaitSleepJoin) != 0, 5000));
                // Called on this thread while the notifying thread waits, so it must not need a
                // lock that thread holds.
                security.SetCanEnable(item, true);
                var other = new Thread(() => EVRARIAWeldSecurity.SetCanEnableEx(item, false));
                other.Start();
                // Captured before pumping, so it shows the third thread finished while the
                // notification was still blocked.
                bool otherDone = other.Join(5000);
                // Pumping now lets the blocked Invoke run, so both threads can end.
                Assert.True(TestSupport.PumpUntil(() => !notify.IsAlive && !other.IsAlive));
                Assert.True(otherDone);
                Assert.Null(error);
                // The later notification does not undo the false set from the third thread.
                Assert.False(item.Enabled);
            }
        }
    }
}
