/*
 * Keeps one user name and password for the whole process in static fields, reached through get and
 * set methods.
 */
using System;

namespace JalviNor
{
    public static class GlobalVariables
    {
        private static string userName = string.Empty;
        private static string userPassword = string.Empty;

        public static string GetUserName()
        {
            // A name that was never set, or was set to null or empty, falls back to the account
            // running the process.
            if (string.IsNullOrEmpty(userName))
            {
                return Environment.UserName;
            }
            else
            {
                return userName;
            }
        }

        public static void SetUserName(string value)
        {
            userName = value;
        }

        public static string GetUserPassword()
        {
            return userPassword;
        }

        public static void SetUserPassword(string value)
        {
            userPassword = value;
        }
    }
}
