/*
 * A small HTTP server. Initialize opens a TcpListener and starts a thread that runs Listen, which
 * accepts sockets in an endless loop and hands each one to a thread-pool thread. That thread reads
 * the request into a fixed 65535-byte buffer, parses it with Request, passes it to the
 * OnRequestImpl handler and sends back whatever bytes the handler returns, then closes the socket.
 * The MakeReply overloads build ASCII HTTP/1.1 responses with Content-length and Connection: close
 * headers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Net.Sockets;
using System.Threading;
using DORTENOR;

namespace EmbeddedHttpd
{
  class CHttpd
  {
    private TcpListener _listener;
    private Thread _worker;
    /// <summary>
    /// A request that fills this whole buffer before it is complete raises
    /// InvalidOperationException and is dropped.
    /// </summary>
    private readonly int _recvbuf = UInt16.MaxValue;

    /// <summary>
    /// If the handler returns null or an empty array, no reply is sent.
    /// </summary>
    public delegate byte[] OnRequest_t(Request req);
    public event OnRequest_t OnRequestImpl;

    public CHttpd()
    {
    }

    /// <summary>
    /// Startup errors are logged but not rethrown.
    /// </summary>
    public void Initialize(int port)
    {
      try {
        _listener = new TcpListener(port);
        _listener.Start();
        _worker = new Thread(Listen);
        _worker.Start();
      } catch (Exception ex) {
        ex.Log();
      }
    }

    public void Stop()
    {
      false.Assert();
      _worker.Abort();
    }

    /// <summary>
    /// Content-length counts characters; with ASCII encoding each character becomes one byte, so it
    /// equals the body's byte count.
    /// </summary>
    public static byte[] MakeReply(int code, string document)
    {
      return MakeReply(code,
          new[] {
            String.Format("Content-length: {0}", document.Length),
            "Connection: close"
        },
        document);
    }

    public static byte[] MakeReply(int code, KeyValuePair<string, string> header, string document)
    {
      return MakeReply(code, new[] { header }, document);
    }

    /// <summary>
    /// The caller's headers come first, then the defaults. For example,
    /// ("Content-type","text/html") gives "Content-type: text/html", "Content-length: N",
    /// "Connection: close".
    /// </summary>
    public static byte[] MakeReply(int code, KeyValuePair<string, string>[] headers, string document)
    {
      var h = headers.Select(kv => String.Format("{0}: {1}", kv.Key, kv.Value)).ToArray();

      var hdc = new[] {
        String.Format("Content-length: {0}", document.Length),
        "Connection: close"
      };
      var hh = new string[h.Length + hdc.Length];
      Array.Copy(h, 0, hh, 0, h.Length);
      Array.Copy(hdc, 0, hh, h.Length, hdc.Length);

      return MakeReply(code, hh, document);
    }

    /// <summary>
    /// Writes the status line, the header lines joined by CRLF, a blank line, then the body.
    /// </summary>
    public static byte[] MakeReply(int code, string[] headers, string document)
    {
      string hs = headers.Join("\r\n");
      return Encoding.ASCII.GetBytes(String.Format(
                                     "HTTP/1.1 {0} {1}\r\n{2}\r\n\r\n{3}", code, HttpCodes.TextCodes[code], hs, document));
    }

    public void Listen()
    {
      DORTENOR.DVRLPR.MiscFuncs.SetAppCultureForCurrentThread();

      while (true) {
        try {
          // AcceptSocket blocks; any exception is logged and the loop goes on.
          Socket sock = _listener.AcceptSocket();
          if (sock.Connected) {
            ThreadPool.QueueUserWorkItem(unused => {
              DORTENOR.DVRLPR.MiscFuncs.SetAppCultureForCurrentThread();

              try {
                sock.ReceiveTimeout = 5000;
                sock.SendTimeout = 5000;
                var rb = new byte[_recvbuf];
                int recvlen = 0, got;
                do {
                  // The buffer is full but the request is not yet complete.
                  if (!(recvlen < rb.Length)) throw new InvalidOperationException();
                  got = sock.Receive(rb, recvlen, rb.Length - recvlen, SocketFlags.None);
                  recvlen += got;
                  // Reads on until the headers and the Content-Length bytes of body are in, since a
                  // request may come in several packets.
                  string head = Encoding.ASCII.GetString(rb, 0, recvlen);
                  int hend = head.IndexOf("\r\n\r\n");
                  if (hend == -1) continue;
                  // The leading \n matches Content-Length only at the start of a header line.
                  // Reading stops when there is no such header or the body is complete: with the
                  // blank line at offset 100 and a length of 20, recvlen must reach 124.
                  var clen = Regex.Match(head.Substring(0, hend), @"\ncontent-length:\s*(\d+)", RegexOptions.IgnoreCase);
                  if (!clen.Success || recvlen - (hend + "\r\n\r\n".Length) >= Int32.Parse(clen.Groups[1].Value)) break;
                } while (got > 0);
                // A peer that closed without sending anything gets no reply.
                if (recvlen <= 0) return;

                // The whole buffer is decoded, so unused zero bytes become NUL characters after
                // the body; Request cuts the body to Content-Length, or empties it when that
                // header is missing.
                string reqstr = Encoding.ASCII.GetString(rb);

                Request req = null;
                try {
                  req = new Request(reqstr);
                  byte[] reply = null;
                  if (OnRequestImpl != null) {
                    reply = OnRequestImpl(req);
                  }
                  if (reply != null && reply.Length > 0) sock.Send(reply);
                } catch { Log.Warning(this, "Bad request"); }
                finally {
                  sock.Shutdown(SocketShutdown.Both);
                  sock.Close();
                }
              } catch (Exception ex) { Log.Trace(this, ex.ToString()); }
              finally { sock.Close(); }
            });
          }
        }
        catch (Exception ex) { Log.Trace(this, ex.ToString()); }
      }
    }
  }
}
