/*
 * Parses a raw HTTP request string into method, path, version, query parameters, headers and body.
 * The request line ends at the first CRLF and the headers end at the first CRLFCRLF; the request
 * line is split on spaces, and a query after '?' is split on '&' and '='. Header lines that start
 * with whitespace are joined to the previous header, and header names are lowercased. The body is
 * cut to Content-Length, or left empty if that header is missing or invalid. Empty input, missing
 * separators, a header block that starts with whitespace, a header line with no colon, and
 * duplicate header or parameter names all throw.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace EmbeddedHttpd
{
  public class Request
  {
    string _method;
    string _path;
    string _version;
    string _body;
    Dictionary<string, string> _headers = new Dictionary<string, string>();
    Dictionary<string, string> _params = new Dictionary<string, string>();

    public string Method { get { return _method; } }
    public string Path { get { return _path; } }
    public string Version { get { return _version; } }
    public string Body { get { return _body; } }

    public string Identifier {
      get {
        // Rebuilds path plus query in the dictionary's enumeration order; for example "/a?x=1&y"
        // yields "/a?x=1&y=". Values are not URL-decoded.
        return String.Format(
          "{0}{1}", _path, _params.Count > 0 ? String.Format("?{0}", String.Join("&", _params.Select(p => String.Format("{0}={1}", p.Key, p.Value)).ToArray())) : ""
        );
      }
    }

    public string[] HeadersReadable {
      get { return _headers.Select(h => String.Format("{0}: {1}", h.Key, h.Value)).ToArray(); }
    }
    public Dictionary<string, string> Headers {
      get { return _headers; }
    }

    public string[] ParametersReadable {
      get { return _params.Select(h => String.Format("{0}={1}", h.Key, h.Value)).ToArray(); }
    }
    public Dictionary<string, string> Parameters {
      get { return _params; }
    }

    public Request(string str)
    {
      bool valid = !String.IsNullOrEmpty(str);
      valid.Assert();
      if (!valid) {
        throw new ArgumentNullException("str");
      }

      int line2_sep = str.IndexOf("\r\n");
      int end_headers_sep = str.IndexOf("\r\n\r\n");
      bool head_found = line2_sep != -1;
      bool body_found = end_headers_sep != -1 && end_headers_sep < str.Length;

      (head_found && body_found).Assert();
      if (!head_found || !body_found) {
        throw new ArgumentOutOfRangeException("request");
      }

      string req_line = str.Substring(0, line2_sep);
      // The slice keeps the first CRLF of the terminator. For "GET / HTTP/1.1\r\nHost: x\r\n\r\n"
      // it is "Host: x\r\n", and that trailing CRLF is what ends the last header below. With no
      // headers the slice is empty.
      string headers = str.Substring(line2_sep + "\r\n".Length, end_headers_sep - line2_sep);
      string body = str.Substring(end_headers_sep + "\r\n\r\n".Length);
      _body = body;

      var rl = req_line.S(new[] { ' ' }, true);
      (rl.Length == 3).Assert();
      _method = rl[0];
      _path = rl[1];
      _version = rl[2];

      // Parameters without '=' get an empty value; a repeated name makes Add throw.
      int params_sep = rl[1].IndexOf('?');
      if (params_sep != -1) {
        _path = rl[1].Substring(0, params_sep);
        if (rl[1].Length - (params_sep + 1) > 0) {
          var ps = rl[1].Substring(params_sep + 1).S(new[] { '&' }, true);
          foreach (var p in ps) {
            int psep = p.IndexOf('=');
            if (psep != -1) {
              string name = p.Substring(0, psep);
              string val = p.Substring(psep + 1);
              _params.Add(name, val);
            }
            else {
              _params.Add(p, String.Empty);
            }
          }
        }
      }

      (!String.IsNullOrEmpty(_method)).Assert();
      (!String.IsNullOrEmpty(_path)).Assert();
      (!String.IsNullOrEmpty(_version)).Assert();

      if (headers.Length > 0) {
        if (Char.IsWhiteSpace(headers[0])) {
          throw new ArgumentOutOfRangeException("headers");
        }

        // Records the index of the CRLF that ends each header, skipping CRLFs followed by
        // whitespace. For "A: 1\r\n B\r\nC: 2\r\n" the entries are 8 and 14, so the CRLF at 4 is
        // folded into the first header.
        int im = 0;
        var header_seps = new List<int>();
        while (true) {
          im = headers.IndexOf("\r\n", im);
          if (im == -1) break;
          im += "\r\n".Length;
          if (im == headers.Length) { // last param, just trim final "\r\n"
            header_seps.Add(headers.Length - "\r\n".Length);
            break;
          }
          else if (im < headers.Length) {
            if (Char.IsWhiteSpace(headers[im])) { // append after current header
              continue;
            }
          }
          else {
            false.Assert();
            header_seps.Add(headers.Length - 1);
            break;
          }
          header_seps.Add(im - "\r\n".Length);
        }

        for (int i = 0; i < header_seps.Count; i++) {
          int startp = (i == 0 ? 0 : header_seps[i - 1]);
          // Each slice after the first starts at the previous CRLF, which Replace removes along
          // with any folded breaks; the example gives "A: 1 B" and "C: 2".
          string p = headers.Substring(startp, header_seps[i] - startp).Replace("\r\n", "");
          int hsep = p.IndexOf(':');
          // A line with no colon makes hsep -1, and Substring then throws.
          String header = p.Substring(0, hsep).ToLowerInvariant();
          String value = p.Substring(hsep + 1).Trim(' ');
          _headers.Add(header, value);
        }
      }

      try {
        // A missing, non-numeric or too-large Content-Length falls into the catch and leaves the
        // body empty; zero or negative values also give an empty body.
        int clen = Int32.Parse(_headers["content-length"]);
        _body = clen > 0 ? body.Substring(0, clen) : String.Empty;
      } catch { _body = String.Empty; }
    }
  }
}
