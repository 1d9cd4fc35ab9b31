using Microsoft.Win32;
using System;
using System.Linq;
using System.Security.AccessControl;

namespace JalviNor
{
    public class RegistryClone
    {
        /// <summary>
        /// Enables machine areas to clone from one version to the next. IMPORTANT!! Always insert copies in chreonological order.
        /// </summary>
        public RegistryClone()
        {

        }

        /// <summary>
        /// Initial clone method. Does version 8 -> 11 -> 12 -> 14.
        /// </summary>
        public void Clone11to12()
        {
            // Each step reads the key the previous step writes, so the steps must stay in version
            // order: v11.0 must exist before it is cloned to v12.0.
            if (!MyRegistry.MigrateRegUpdate8to11)
            {
                // set clone type to database only. Get PathKeys from package.
                Clone("v8.0", "v11.0", true);    // V8 -> V11
            }

            if (!MyRegistry.MigrateRegUpdate11to12)
            {
                // Neither Database nor Paths keys are copied in this step.
                Clone("v11.0", "v12.0");         // V11 -> V12
            }

            if(!MyRegistry.MigrateRegUpdate12to14)
            {
                // copy database and path keys.
                Clone("v12.0", "v14.0", true, true);    // V12 -> V13/14
            }

            // All three flags are set even when a source key was missing, so a later call skips
            // every step.
            MyRegistry.MigrateRegUpdate8to11 = true;
            MyRegistry.MigrateRegUpdate11to12 = true;
            MyRegistry.MigrateRegUpdate12to14 = true;
        }

        /// <summary>
        /// Basic cloning. creates the new registry keys to location.
        /// </summary>
        /// <param name="regFrom">Registry database to clone</param>
        /// <param name="regTo">Name of new database</param>
        /// <param name="copyDatabaseKeys">Only copies the Database track</param>
        private void Clone(string regFrom, string regTo, bool copyDatabaseKeys = false, bool copyPathKeys = false)
        {
            // The security descriptor applies only when the target key is newly created; an
            // existing key keeps its own.
            RegistrySecurity rs = initializeSecurity();

            RegistryKey cu = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\PelriTra");

            if(cu !=null)
            {
                // Opened writable because the target is created beneath it.
                RegistryKey mpc = cu.OpenSubKey(@"MpcMteConfig", true);
                if(mpc != null)
                {
                    RegistryKey from = mpc.OpenSubKey(regFrom);
                    // The target is created before the source check, so it exists even when
                    // regFrom is absent. Existing values with the same names are overwritten.
                    RegistryKey to = mpc.CreateSubKey(regTo, RegistryKeyPermissionCheck.ReadWriteSubTree, rs);

                    if (from == null)
                    {

                        return;
                    }

                    copyKeys(from, to, copyDatabaseKeys, copyPathKeys);
                }
            }
        }

        /// <summary>
        /// Clones a key that sits directly under the base software key.
        /// </summary>
        /// <param name="regFrom">Registry database to clone</param>
        /// <param name="regTo">Name of new database</param>
        /// <param name="copyDatabaseKeys">Only copies the Database track</param>
        private void Clone14(string regFrom, string regTo, bool copyDatabaseKeys = false, bool copyPathKeys = false)
        {
            RegistrySecurity rs = initializeSecurity();

            RegistryKey cu = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\PelriTra");

            if (cu != null)
            {
                RegistryKey from = cu.OpenSubKey(regFrom);
                if (from == null)
                {

                    return;
                }
                RegistryKey to = cu.CreateSubKey(regTo, RegistryKeyPermissionCheck.ReadWriteSubTree, rs);

                copyKeys(from, to, copyDatabaseKeys, copyPathKeys);
            }
        }

        /// <summary>
        /// Passes through the keys/folders and copies the subkeys of the source registry setting. recursive method.
        /// </summary>
        /// <param name="source">Source registry key</param>
        /// <param name="destination">Destination registry key</param>
        private void copyKeys(RegistryKey source, RegistryKey destination, bool copyDatabaseKeys = false, bool copyPathKeys = false)
        {
            // get the folder's values
            copyValues(source, destination);

            //continue copy
            // Copy all the keys
            foreach (string n in source.GetSubKeyNames())
            {
                //Get all the subkeys within the folder
                RegistryKey sk = source.OpenSubKey(n);
                RegistryKey dk = destination.CreateSubKey(n);
                // Registry names are case-insensitive, hence the ordinal ignore-case match. A
                // skipped key is still created empty in the destination.
                if (string.Compare(n, "Paths", StringComparison.OrdinalIgnoreCase) == 0 && copyPathKeys == false)
                {
                    //don't copy paths
                    if (dk != null)
                    {
                        dk.Dispose();
                    }
                    if(sk != null)
                    {
                        sk.Dispose();
                    }
                }
                else if(string.Compare(n, "Database", StringComparison.OrdinalIgnoreCase) == 0 && copyDatabaseKeys == false)
                {
                    //don't copy Database keys
                    if (dk != null)
                    {
                        dk.Dispose();
                    }
                    if (sk != null)
                    {
                        sk.Dispose();
                    }
                }
                else
                {
                    // The flags are not passed on, so the Paths and Database filters act only on
                    // direct children of the cloned key.
                    copyKeys(sk, dk);
                    if (dk != null)
                    {
                        dk.Dispose();
                    }
                    if (sk != null)
                    {
                        sk.Dispose();
                    }
                }
            }

            // Both keys are disposed here, so callers must not use them after this call.
            source.Dispose();
            destination.Dispose();
        }

        /// <summary>
        /// Copies the values from a source to a destination registry setting
        /// </summary>
        /// <param name="source">Source registry key</param>
        /// <param name="destination">Destination registry key</param>
        private void copyValues(RegistryKey source, RegistryKey destination)
        {
            // now get the values
            foreach (string n in source.GetValueNames())
            {
                // Passing the kind keeps the value's registry type. GetValue expands REG_EXPAND_SZ
                // data, so such values are written back as already-expanded text.
                RegistryValueKind kind = source.GetValueKind(n);
                object value = source.GetValue(n);
                destination.SetValue(n, value, kind);
            }
        }

        /// <summary>
        /// Sets the access management to the registry key
        /// </summary>
        /// <returns>The Registry Security settings</returns>
        private RegistrySecurity initializeSecurity()
        {
            string user = $@"{Environment.UserDomainName}\{Environment.UserName}";
            RegistrySecurity rs = new RegistrySecurity();

            // ContainerInherit passes these rights on to subkeys.
            RegistryAccessRule rule = new RegistryAccessRule(user,
                                        RegistryRights.QueryValues
                                      | RegistryRights.SetValue
                                      | RegistryRights.CreateSubKey
                                      | RegistryRights.EnumerateSubKeys
                                      | RegistryRights.Notify
                                      | RegistryRights.Delete
                                      | RegistryRights.ReadPermissions,
                                        InheritanceFlags.ContainerInherit,
                                        PropagationFlags.None,
                                        AccessControlType.Allow);
            rs.AddAccessRule(rule);

            // InheritOnly with NoPropagateInherit grants ChangePermissions on direct child keys
            // only, not on the key itself or deeper levels.
            rule = new RegistryAccessRule(user,
                                        RegistryRights.ChangePermissions,
                                        InheritanceFlags.ContainerInherit,
                                        PropagationFlags.NoPropagateInherit | PropagationFlags.InheritOnly,
                                        AccessControlType.Allow);
            rs.AddAccessRule(rule);

            return rs;
        }
    }
}
