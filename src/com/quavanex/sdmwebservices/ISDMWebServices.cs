/*
 * Declares a COM-identified interface with two string-returning operations: logging in against a
 * database label with user credentials, and running a command described by an array of name/value
 * parameters under a session token.
 */
using System;
using System.Runtime.InteropServices;

namespace com.quavanex.sdmwebservices
{
    [Guid("35fc9bc9-0d11-4a71-95e6-6154c15aba54")]
    public interface ISDMWebServices
    {
        string executeCommand(com.quavanex.catjwsinfra.SessionToken iSessionID, com.quavanex.sdmwebservices.types.Parameter[] iParameters);
        string sessionLogin(string iUser, string iPassword, string dbLabel, com.quavanex.catjwsinfra.SessionTokenHolder oSessionId);
    }
}
