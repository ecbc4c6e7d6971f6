/*
 * Logs a Windows account on through LogonUser, impersonates it and keeps a process-wide table of
 * which UserRole groups that account belongs to, so other code can ask HasAuthorizationLevel
 * before allowing an action. All state is static: the token handle, the impersonation context, the
 * current identity and the m_Roles flags are shared by every caller. LogIn first calls LogOut and
 * then fills m_Roles through UpdateAuthorizationLevels. LogOut undoes the impersonation, closes
 * the token and resets the flags so that only the None slot is set. The remaining methods look up
 * or create local machine users and groups named after UserRole members.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.DirectoryServices.AccountManagement;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using System.Security.Principal;
using System.Threading;

namespace JalvaTor.Security
{
    /// <summary>
    /// Has no instance state, so one logged-on user applies to the whole process.
    /// </summary>
    public sealed class AccessControl
    {
        static WindowsImpersonationContext m_ImpersonatedUser = null;
        static WindowsIdentity m_CurIdentity = null;
        static object m_Lock = new Object();
        /// <summary>
        /// Token written by LogonUser and owned here; it is closed in LogOut and is IntPtr.Zero
        /// when none is held.
        /// </summary>
        static IntPtr m_TokenHandle = IntPtr.Zero;
        /// <summary>
        /// One flag per UserRole name, indexed by the enum's value, so the code relies on the
        /// members being numbered 0, 1, 2 in declaration order with None at 0. Index 0 means that
        /// no role group matched. Every flag starts false until LogIn, LogOut,
        /// ResetAuthorizationLevels or GetCurThreadAuthorization writes it.
        /// </summary>
        static bool[] m_Roles = new bool[Enum.GetNames(typeof(UserRole)).GetLength(0)];

        #region Private Members

        /// <summary>
        /// SetLastError is set so that Marshal.GetLastWin32Error in LogIn reports why the logon
        /// failed.
        /// </summary>
        [DllImport("advapi32.dll", SetLastError = true)]
        static extern bool LogonUser(String lpszUsername, String lpszDomain, String lpszPassword,
            int dwLogonType, int dwLogonProvider, ref IntPtr phToken);

        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        static extern bool CloseHandle(IntPtr handle);

        #endregion

        #region Public Members

        /// <summary>
        /// Reads null before any login and after LogOut or ResetAuthorizationLevels.
        /// </summary>
        public static WindowsIdentity CurIdentity
        {
            get
            {
                lock (m_Lock)
                {
                    return m_CurIdentity;
                }
            }
        }

        public static UserRole CurRole
        {
            get
            {
                lock (m_Lock)
                {
                    var udtRole = UserRole.None;
                    // Scans from the highest index down and stops at the first set flag, so the
                    // highest-numbered role held wins. Index 0 is never tested because the default
                    // None already covers it. Example: with flags [false, true, true] the result
                    // is (UserRole)2.
                    for (int i = m_Roles.Length - 1; i != 0; i--)
                    {
                        if (m_Roles[i])
                        {
                            udtRole = (UserRole)i;
                            break;
                        }
                    }

                    return udtRole;
                }
            }
        }

        [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
        public static void LogIn(string domain, string user, string password, ref bool userMemberOfEVRARIA)
        {
            // m_Lock is held for the whole logon so no other locked reader sees a half-updated
            // identity and role table; LogOut takes the same lock again, which Monitor allows on
            // the same thread.
            lock (m_Lock)
            {
                // Attempt to logoff any userimpersonated
                LogOut();

                // Attempt to login
                bool bLoggedOn = LogonUser(user,
                                           domain,
                                           password,
                                           (int)LogonType.LOGON32_LOGON_INTERACTIVE,
                                           (int)LogonProvider.LOGON32_PROVIDER_DEFAULT,
                                           ref m_TokenHandle);
                // On failure the previous session has already been logged out and reset, so the
                // caller is left with no identity and only the None flag set; the Win32 error code
                // is printed and rethrown as Win32Exception.
                if (!bLoggedOn)
                {
                    int nErrorCode = Marshal.GetLastWin32Error();
                    Console.WriteLine("LogonUser failed with error code : {0}", nErrorCode);
                    throw new System.ComponentModel.Win32Exception(nErrorCode);
                }

                // Get WindowsIdentity and start impersonating user
                m_CurIdentity = new WindowsIdentity(m_TokenHandle);
                // The context is kept so LogOut can Undo it; from here the calling thread runs as
                // the logged-on user.
                m_ImpersonatedUser = m_CurIdentity.Impersonate();

                // Check if the user is logged into any of the Engineering groups
                var userPrincipal = new WindowsPrincipal(m_CurIdentity);
                string[] strGroups = Enum.GetNames(typeof(UserRole));
                foreach (var strGroup in strGroups)
                {
                    if (strGroup == UserRole.None.ToString())
                        continue;

                    // Bitwise OR with the incoming value means the ref flag can only be raised
                    // here and is never cleared, so a caller that passes true gets true whatever
                    // the groups. Here the groups are tested by their bare enum names.
                    userMemberOfEVRARIA = userMemberOfEVRARIA | userPrincipal.IsInRole(strGroup);
                }

                // set this for ResourceManagers (Getting resources)
                Thread.CurrentPrincipal = userPrincipal;

                // Set Current Access Rights
                UpdateAuthorizationLevels(m_CurIdentity);
            }
        }

        [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
        public static void LogOut()
        {
            lock (m_Lock)
            {
                // Each step first checks for an empty state, so LogOut can run when nobody is
                // logged in, as it does at the start of every LogIn.
                if (m_ImpersonatedUser != null)
                {
                    m_ImpersonatedUser.Undo();
                }

                m_ImpersonatedUser = null;

                if (m_TokenHandle != IntPtr.Zero)
                {
                    CloseHandle(m_TokenHandle);
                }

                m_TokenHandle = IntPtr.Zero;

                // This also sets m_CurIdentity to null.
                ResetAuthorizationLevels();
            }
        }

        public static bool HasAuthorizationLevel(UserRole role)
        {
            lock (m_Lock)
            {
                string[] strRoles = Enum.GetNames(typeof(UserRole));
                // Scans from the asked role up to the last index, so any role numbered at or above
                // the one asked for passes, and the enum order acts as rank. Example: asking for
                // index 1 with only flag 2 set gives true, while asking for 2 with only flag 1 set
                // gives false. Asking for None includes index 0, which is set exactly when no
                // group matched, so None passes once the flags have been filled.
                for (int i = (int)role; i < strRoles.GetLength(0); i++)
                {
                    if (m_Roles[i])
                        return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Adopts the principal the current thread already carries instead of logging on. A missing
        /// or non-Windows identity leaves only the None flag set. Otherwise it impersonates that
        /// identity and recomputes the flags. It leaves m_TokenHandle unchanged.
        /// </summary>
        public static void GetCurThreadAuthorization()
        {
            //"No one" is allow to access anything
            m_CurIdentity = Thread.CurrentPrincipal.Identity as WindowsIdentity;
            if (m_CurIdentity == null)
            {
                m_Roles[0] = true;
                for (int i = 1; i < m_Roles.GetLength(0); i++)
                {
                    m_Roles[i] = false;
                }
                return;
            }

            m_ImpersonatedUser = m_CurIdentity.Impersonate();
            UpdateAuthorizationLevels(m_CurIdentity);
        }

        static void UpdateAuthorizationLevels(WindowsIdentity id)
        {
            var userPrincipal = new WindowsPrincipal(id);
            bool bNoOne = true;

            _ = id.Name.Split('\\')[0];

            // Get list of groups (roles)
            string[] strRoles = Enum.GetNames(typeof(UserRole));
            // Starts at 1 so None is never looked up as a group.
            for (int i = 1; i < strRoles.GetLength(0); i++)
            {
                // Roles are checked as local machine groups; for example, Engineer on a machine
                // named WS1 is tested as WS1\Engineer.
                string strGroupName = $"{Environment.MachineName}\\{strRoles[i]}";
                if (userPrincipal.IsInRole(strGroupName))
                {
                    m_Roles[i] = true;
                    bNoOne = false;
                }
                else
                {
                    m_Roles[i] = false;
                }
            }

            // "No one" is allow to access anything without security
            m_Roles[0] = bNoOne;
        }

        /// <summary>
        /// With the default false, only the None slot ends up set. Passing true marks every role as
        /// held, which makes HasAuthorizationLevel return true for any role.
        /// </summary>
        public static void ResetAuthorizationLevels(bool value = false)
        {
            m_CurIdentity = null;

            // "No one" is allow to access anything without security
            m_Roles[0] = true;
            for (int i = 1; i < m_Roles.GetLength(0); i++)
            {
                m_Roles[i] = value;
            }
        }
        #endregion

        // Active Directory related methods

        #region Public Util Methods for ActiveDirectory

        public static string[] GetDomains()
        {
            var lstDomains = new List<string>();

            return lstDomains.ToArray();
        }

        /// <summary>
        /// Looks the name up among local machine accounts and returns true at the first non-None
        /// UserRole group it is a member of; an unknown user or missing groups give false after
        /// every group has been tried.
        /// </summary>
        public static bool IsUserValid(string userName)
        {
            using (var serviceContext = new PrincipalContext(ContextType.Machine))
            using (UserPrincipal userPrincipal = UserPrincipal.FindByIdentity(serviceContext, userName))
            {
                var strGroups = Enum.GetNames(typeof(UserRole));
                foreach (var strGroup in strGroups)
                {
                    if (strGroup == UserRole.None.ToString())
                        continue;

                    using (GroupPrincipal groupPrincipal = GroupPrincipal.FindByIdentity(serviceContext, strGroup))
                    {
                        if (userPrincipal != null
                            && groupPrincipal != null
                            && userPrincipal.IsMemberOf(groupPrincipal))
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        public static List<GroupPrincipal> GetGroups(string userName)
        {
            var lstGroups = new List<GroupPrincipal>();

            // This lookup queries the domain rather than the local machine. GetAuthorizationGroups
            // also reports nested group membership, and only GroupPrincipal results are kept.
            var serviceContext = new PrincipalContext(ContextType.Domain);
            var userPrincipal = UserPrincipal.FindByIdentity(serviceContext, userName);
            if (userPrincipal != null)
            {
                foreach (var result in userPrincipal.GetAuthorizationGroups())
                {
                    if (result is GroupPrincipal)
                    {
                        lstGroups.Add(result as GroupPrincipal);
                    }
                }
            }

            return lstGroups;
        }

        public static void CreateUserGroup(string groupName)
        {
            // Uses the WinNT ADSI provider on the local computer; the group exists only after
            // CommitChanges.
            using (var localMachine = new System.DirectoryServices.DirectoryEntry("WinNT://" + Environment.MachineName + ",computer"))
            using (System.DirectoryServices.DirectoryEntry newGroup = localMachine.Children.Add(groupName, "Group"))
            {
                newGroup.Invoke("Put", new object[] { "EVRARIAWeld", "EVRARIAWeld" });
                newGroup.CommitChanges();
            }
        }

        public static void CreateUser(string groupName, string userName, string userPassword)
        {
            // Create a new user
            using (var localMachine = new System.DirectoryServices.DirectoryEntry("WinNT://" + Environment.MachineName + ",computer"))
            using (System.DirectoryServices.DirectoryEntry newUser = localMachine.Children.Add(userName, "User"))
            {
                newUser.Invoke("SetPassword", new object[] { userPassword });
                newUser.Invoke("Put", new object[] { "EVRARIAWeld", "EVRARIAWeld" });
                // The user is committed first, and its ADsPath is what gets added to the group
                // below.
                newUser.CommitChanges();

                // Check if group name already exists (Find throws for a missing group)
                if (!CheckIfGroupIsPresent(groupName))
                {
                    CreateUserGroup(groupName);
                }

                // Add the newly created user into user group
                using (System.DirectoryServices.DirectoryEntry group = localMachine.Children.Find(groupName, "Group"))
                {
                    group.Invoke("Add", new object[] { newUser.Path.ToString() });
                }
            }
        }

        public static bool CheckIfGroupIsPresent(string groupName)
        {
            using (var serviceContext = new PrincipalContext(ContextType.Machine))
            {
                GroupPrincipal groupPrincipal = GroupPrincipal.FindByIdentity(serviceContext, groupName);
                // A null lookup result means no local group of that name exists.
                if (groupPrincipal == null)
                {
                    return false;
                }
            }

            return true;
        }

        public static bool CheckIfGroupsArePresent()
        {
            var bRes = true;

            // Check for user groups
            string[] strRoles = Enum.GetNames(typeof(UserRole));
            // Every UserRole name is checked, None included. The &= keeps the loop running after a
            // miss, so each lookup runs and one missing group makes the result false.
            foreach (var strRole in strRoles)
            {
                bRes &= CheckIfGroupIsPresent(strRole);
            }

            return bRes;
        }

        #endregion
    }
}
