#region Comment

// ----------------------------------------------------------------
//
// File name : WebClient.cs
// Purpose   : WebClient with a chosen text encoding
//
// ----------------------------------------------------------------

#endregion Comment

using System;
using System.Text;

namespace com.JALSAVAN.Framework.Net
{
    /// <summary>
    /// System.Net.WebClient created with the text encoding used for strings sent and received.
    /// </summary>
    public class WebClient : System.Net.WebClient
    {
        /// <summary>
        /// A new client; the caller disposes it.
        /// </summary>
        public static WebClient GetInstance(Encoding encoding)
        {
            WebClient webClient = new WebClient();
            webClient.Encoding = encoding;
            return webClient;
        }
    }
}
