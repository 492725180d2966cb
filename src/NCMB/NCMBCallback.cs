/*
 * Declares the callback delegates that asynchronous operations report through. Each delegate ends
 * with an NCMBException error parameter, after any result it carries.
 */
using System.Collections.Generic;

namespace NCMB
{
  public delegate void NCMBCallback(NCMBException error);
  public delegate void NCMBCountCallback(int count, NCMBException error);
  public delegate void NCMBExecuteScriptCallback(byte[] data, NCMBException error);
  /// <summary>
  /// Being generic lets one signature serve whatever object type is being fetched.
  /// </summary>
  public delegate void NCMBGetCallback<T>(T obj, NCMBException error);
  public delegate void NCMBGetFileCallback(byte[] data, NCMBException error);
  public delegate void NCMBGetTokenCallback(string token, NCMBException error);
  public delegate void NCMBQueryCallback<T>(List<T> objects, NCMBException error);
}
