// Stand-in for the game's server: the HTTP side. It listens on http://127.0.0.1:{port}/, reads
// the parameters of each request (query string, urlencoded form or JSON body), matches the path
// without regard to case, and answers with JSON that holds "code" (1 = ok) and what the game parses.
// The analytics events it takes are kept, as posted (JSON text), in Events.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading;

namespace GameServer
{
    /// <summary>
    /// Each request the listener thread accepts goes to the thread pool, where Handle trims the
    /// path's slashes, looks it up in the route table, runs the route on what ReadRequest gathered,
    /// and writes back its JSON: status 404 with code 0 for an unknown path, and 500 with the
    /// exception's type and message when a route throws. Query pairs keep "+" while form pairs read
    /// it as a space, and a form field, read after the query, overwrites a query pair of the same
    /// name.
    /// </summary>
    public sealed class Server
    {
        static readonly JsonSerializerOptions JsonOptions = new JsonSerializerOptions
        {
            Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping,
        };

        readonly HttpListener listener;
        readonly Thread thread;
        readonly PlayerRecord record;
        readonly Dictionary<string, Func<Request, JsonObject>> routes;
        readonly string token = Guid.NewGuid().ToString("N");

        public int Port { get; }
        public readonly ConcurrentQueue<string> Events = new ConcurrentQueue<string>();

        Server(int port)
        {
            Port = port;
            record = new PlayerRecord(Environment.GetEnvironmentVariable("GAME_SERVER_GAMEMASTER") == "1");
            routes = BuildRoutes();
            listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port.ToString(CultureInfo.InvariantCulture) + "/");
            thread = new Thread(Serve) { IsBackground = true, Name = "GameServer" };
        }

        /// <summary>Starts listening on http://127.0.0.1:{port}/ and serves on a background thread.</summary>
        public static Server Start(int port)
        {
            var server = new Server(port);
            server.listener.Start();
            server.thread.Start();
            return server;
        }

        public void Stop()
        {
            try
            {
                listener.Stop();
                listener.Close();
            }
            catch (ObjectDisposedException)
            {
            }
            if (Thread.CurrentThread != thread)
            {
                thread.Join();
            }
        }

        void Serve()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception e) when (e is HttpListenerException || e is ObjectDisposedException || e is InvalidOperationException)
                {
                    return; // stopped
                }
                ThreadPool.QueueUserWorkItem(_ => Handle(context));
            }
        }

        sealed class Request
        {
            public readonly Dictionary<string, string> Params = new Dictionary<string, string>(StringComparer.Ordinal);
            public JsonElement Json; // the body when it is JSON, else default

            public string Get(string name)
            {
                return Params.TryGetValue(name, out string value) ? value : null;
            }
        }

        void Handle(HttpListenerContext context)
        {
            int status = 200;
            JsonObject reply;
            try
            {
                string path = context.Request.Url.AbsolutePath.Trim('/');
                if (!routes.TryGetValue(path, out Func<Request, JsonObject> route))
                {
                    status = 404;
                    reply = new JsonObject { ["code"] = 0 };
                }
                else
                {
                    reply = route(ReadRequest(context.Request));
                }
            }
            catch (Exception e)
            {
                status = 500;
                reply = PlayerRecord.Error(e.GetType().Name + ": " + e.Message);
            }

            try
            {
                byte[] body = Encoding.UTF8.GetBytes(reply.ToJsonString(JsonOptions));
                context.Response.StatusCode = status;
                context.Response.ContentType = "application/json; charset=utf-8";
                context.Response.ContentLength64 = body.Length;
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
            catch (Exception e) when (e is HttpListenerException || e is ObjectDisposedException || e is IOException)
            {
                // the client went away or the server stopped
            }
        }

        static Request ReadRequest(HttpListenerRequest http)
        {
            var request = new Request();
            // The game puts the query together without escaping ("url?k=v&k2=v2&"), so a "+" in
            // it is a plus sign (a float like "1E+07"), not a space.
            string raw = http.RawUrl ?? "";
            int question = raw.IndexOf('?');
            if (question >= 0)
            {
                AddPairs(request.Params, raw.Substring(question + 1), false);
            }

            if (http.HasEntityBody)
            {
                string body;
                using (var reader = new StreamReader(http.InputStream, Encoding.UTF8))
                {
                    body = reader.ReadToEnd();
                }
                string type = http.ContentType ?? "";
                if (type.StartsWith("application/x-www-form-urlencoded", StringComparison.OrdinalIgnoreCase))
                {
                    AddPairs(request.Params, body, true);
                }
                else if (type.StartsWith("application/json", StringComparison.OrdinalIgnoreCase))
                {
                    try
                    {
                        request.Json = JsonDocument.Parse(body).RootElement.Clone();
                    }
                    catch (JsonException)
                    {
                    }
                }
            }
            return request;
        }

        static void AddPairs(Dictionary<string, string> into, string text, bool plusIsSpace)
        {
            foreach (string pair in text.Split('&'))
            {
                if (pair.Length == 0)
                {
                    continue;
                }
                int eq = pair.IndexOf('=');
                string key = eq < 0 ? pair : pair.Substring(0, eq);
                string value = eq < 0 ? "" : pair.Substring(eq + 1);
                into[Unescape(key, plusIsSpace)] = Unescape(value, plusIsSpace);
            }
        }

        static string Unescape(string text, bool plusIsSpace)
        {
            if (plusIsSpace)
            {
                text = text.Replace('+', ' ');
            }
            return Uri.UnescapeDataString(text);
        }

        static bool TryInt(Request request, string name, out int value)
        {
            return int.TryParse(request.Get(name), NumberStyles.Integer, CultureInfo.InvariantCulture, out value);
        }

        static JsonObject Missing(string name)
        {
            return PlayerRecord.Error("missing or bad parameter " + name);
        }

        Dictionary<string, Func<Request, JsonObject>> BuildRoutes()
        {
            var r = new Dictionary<string, Func<Request, JsonObject>>(StringComparer.OrdinalIgnoreCase);

            // AppLogin: reply.userinfo.token and reply.autho.gid.
            r["userapp/getwxToken"] = q =>
            {
                if (string.IsNullOrEmpty(q.Get("device")))
                {
                    return Missing("device");
                }
                JsonObject reply = PlayerRecord.Ok();
                reply["userinfo"] = new JsonObject { ["token"] = token };
                reply["autho"] = new JsonObject { ["gid"] = "1" };
                return reply;
            };

            // NetController.GetDataToServer reads.
            r["api/getUserInfo"] = q => record.GetUserInfo();
            r["bflbh/getLevelList"] = q => record.GetLevelList();
            r["bflbh/getBossList"] = q => record.GetBossList();
            r["api/getSginList"] = q => record.GetSignList();
            r["api/getDayTaskList"] = q => record.GetTaskList(true);
            r["Api/GetDisposableTaskList"] = q => record.GetTaskList(false);
            r["gameapi/getSwitcherList"] = q => record.GetSwitcherList();

            // Writes.
            r["bflbh/saveLevel"] = q =>
            {
                if (!TryInt(q, "level", out int level)) return Missing("level");
                if (!TryInt(q, "star", out int star)) return Missing("star");
                return record.SaveLevel(level, star);
            };
            r["bflbh/unlockBoss"] = q => record.UnlockBoss(q.Get("boss_id"));
            r["Bflbh/getBoss"] = q => record.GetBoss(q.Get("boss_id"));
            r["bflbh/addBossProg"] = q =>
            {
                if (!TryInt(q, "count", out int count)) return Missing("count");
                return record.AddBossProg(q.Get("boss_id"), count);
            };
            r["api/updateUserInfo"] = q =>
            {
                if (!double.TryParse(q.Get("value"), NumberStyles.Float, CultureInfo.InvariantCulture, out double value)
                    || double.IsNaN(value) || double.IsInfinity(value))
                {
                    return Missing("value");
                }
                if (!TryInt(q, "updateType", out int updateType)) return Missing("updateType");
                return record.UpdateUserInfo(q.Get("key"), value, updateType);
            };
            r["api/doSgin"] = q => record.DoSign();
            r["api/saveDayTaskCount"] = q =>
            {
                if (!TryInt(q, "count", out int count)) return Missing("count");
                return record.SaveTaskCount(true, q.Get("tag"), count);
            };
            r["Api/saveDisposableTaskCount"] = q =>
            {
                if (!TryInt(q, "count", out int count)) return Missing("count");
                return record.SaveTaskCount(false, q.Get("tag"), count);
            };
            r["api/getTaskReward"] = q =>
            {
                if (!TryInt(q, "taskId", out int id)) return Missing("taskId");
                return record.GetTaskReward(true, id);
            };
            r["Api/getDisposableTaskReward"] = q =>
            {
                if (!TryInt(q, "taskId", out int id)) return Missing("taskId");
                return record.GetTaskReward(false, id);
            };

            // TimeController: data is the clock in Unix seconds.
            r["gameapi/getServerTime"] = q =>
            {
                JsonObject reply = PlayerRecord.Ok();
                reply["data"] = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
                return reply;
            };

            // CpsSdkModel: analytics events and error logs, posted as JSON. Each goes to stdout on
            // one line.
            r["OpenApi/event"] = q =>
            {
                if (q.Json.ValueKind != JsonValueKind.Object) return Missing("JSON body");
                Console.WriteLine("event " + Field(q.Json, "event_key") + " " + Field(q.Json, "params"));
                Events.Enqueue(q.Json.GetRawText());
                return PlayerRecord.Ok();
            };
            r["OpenApi/log"] = q =>
            {
                if (q.Json.ValueKind != JsonValueKind.Object) return Missing("JSON body");
                Console.WriteLine("log " + Field(q.Json, "tag") + " " + Field(q.Json, "message"));
                return PlayerRecord.Ok();
            };

            return r;
        }

        /// <summary>A field of a JSON object as text on one line ("" when absent).</summary>
        static string Field(JsonElement json, string name)
        {
            if (!json.TryGetProperty(name, out JsonElement value))
            {
                return "";
            }
            string text = value.ValueKind == JsonValueKind.String ? value.GetString() : value.GetRawText();
            return text.Replace("\r", " ").Replace("\n", " ");
        }
    }
}
