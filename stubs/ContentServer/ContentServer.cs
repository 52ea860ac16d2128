// Replacement for the three outside services that the scripts call, which cannot be had here: the
// content API (cms.contentapi.example), its image host (images.contentapi.example) and the live TV
// API (www.tv-service.example). It answers proxy-style requests, so the scripts keep their own
// addresses and the standard http_proxy setting points them here. Everything it answers comes
// from catalogue.json; signatures are checked as the scripts make them.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading.Tasks;

public sealed class ContentServer : IDisposable
{
    readonly JsonObject catalogue;
    readonly string secret, apiKey;
    readonly HttpListener listener = new HttpListener();

    /// <param name="secret">The content API's signing secret (DownloadColumnJson's Secret).</param>
    /// <param name="apiKey">The live TV API's key (JsonHD's iOS key).</param>
    public ContentServer(string cataloguePath, string secret, string apiKey)
    {
        catalogue = JsonNode.Parse(File.ReadAllText(cataloguePath)).AsObject();
        this.secret = secret;
        this.apiKey = apiKey;
    }

    public static int Main(string[] args)
    {
        int port = int.Parse(Setting("CONTENT_PORT", "8765"));
        var server = new ContentServer(Setting("CONTENT_CATALOGUE", Path.Combine(AppContext.BaseDirectory, "catalogue.json")),
            Setting("CONTENT_SECRET", "YOUR_API_SECRET"), Setting("LIVE_API_KEY", "YOUR_IOS_API_KEY"));
        server.Start(port);
        Console.WriteLine("content service replacement on port " + port);
        System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
        return 0;
    }

    static string Setting(string name, string fallback)
    {
        return Environment.GetEnvironmentVariable(name) ?? fallback;
    }

    public void Start(int port)
    {
        listener.Prefixes.Add("http://+:" + port + "/");
        listener.Start();
        Task.Run(Serve);
    }

    public void Dispose()
    {
        listener.Close();
    }

    async Task Serve()
    {
        while (listener.IsListening)
        {
            HttpListenerContext context;
            try { context = await listener.GetContextAsync(); }
            catch (Exception) { return; }
            _ = Task.Run(() => Answer(context));
        }
    }

    void Answer(HttpListenerContext context)
    {
        var request = context.Request;
        var response = context.Response;
        try
        {
            string host = request.UserHostName.Split(':')[0];
            string path = request.Url.AbsolutePath;
            byte[] body;
            if (host.StartsWith("images."))
            {
                // Only the w and h steps of the query are read and the path is ignored, so every
                // image address gets the same blank picture, whereas an image host answers with
                // the picture stored at that path.
                body = BlankPng(request.Url.Query);
                response.ContentType = "image/png";
            }
            else
            {
                int status;
                var answer = host.StartsWith("cms.") && request.HttpMethod == "POST" ? Content(path, Read(request), out status)
                    : path.StartsWith("/api/app/ios/") && request.HttpMethod == "GET" ? Live(path, request, out status)
                    : Error("status", "404", "no such service", out status, 404);
                response.StatusCode = status;
                response.ContentType = "application/json; charset=utf-8";
                body = Encoding.UTF8.GetBytes(answer.ToJsonString());
            }
            response.OutputStream.Write(body, 0, body.Length);
        }
        catch (Exception e)
        {
            Console.Error.WriteLine(e);
            response.StatusCode = 500;
        }
        finally
        {
            response.Close();
        }
    }

    static JsonObject Read(HttpListenerRequest request)
    {
        using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
            return JsonNode.Parse(reader.ReadToEnd()).AsObject();
    }

    static JsonObject Error(string statusField, string code, string message, out int status, int httpStatus)
    {
        status = httpStatus;
        return new JsonObject { [statusField] = code, ["message"] = message, ["Message"] = message, ["rows"] = null, ["data"] = null };
    }

    #region content API
    JsonObject Content(string path, JsonObject body, out int status)
    {
        var fields = new SortedDictionary<string, string>();
        foreach (var pair in body)
            if (pair.Key != "sign") fields[pair.Key] = pair.Value.ToString();
        if (body["sign"]?.ToString() != Sign(fields)) return Error("status", "403", "sign error", out status, 403);
        status = 200;
        var columns = catalogue["columns"].AsArray().Select(c => c.AsObject()).ToList();
        switch (path)
        {
            case "/api/app/column/list":
                return Page(new JsonObject { ["columns"] = new JsonArray(columns.Select(c => Summary(c)).ToArray()) }, columns.Count);
            case "/api/app/column/classifys":
                var column = columns.FirstOrDefault(c => c["id"].ToString() == fields.GetValueOrDefault("columnsId"));
                if (column == null) return Error("status", "404", "no such column", out status, 404);
                var classifys = column["categories"].AsArray().Select(c => Summary(c.AsObject())).ToArray();
                return Page(new JsonObject { ["classifys"] = new JsonArray(classifys) }, classifys.Length);
            case "/api/app/content/findByChildColumnId":
                // A column id gives the column's recommended list, a category id that category's contents.
                string id = fields.GetValueOrDefault("childColumnId");
                var list = columns.Where(c => c["id"].ToString() == id).Select(c => c["recommend"])
                    .Concat(columns.SelectMany(c => c["categories"].AsArray()).Where(c => c["id"].ToString() == id).Select(c => c["contents"]))
                    .FirstOrDefault();
                if (list == null) return Error("status", "404", "no such column", out status, 404);
                int size = int.Parse(fields.GetValueOrDefault("pageSize", "10")), number = int.Parse(fields.GetValueOrDefault("pageNum", "1"));
                var contents = list.AsArray().Skip((number - 1) * size).Take(size).Select(c => c.DeepClone()).ToArray();
                return Page(new JsonObject { ["contents"] = new JsonArray(contents) }, list.AsArray().Count);
        }
        return Error("status", "404", "no such service", out status, 404);
    }

    static JsonObject Summary(JsonObject item)
    {
        return new JsonObject { ["id"] = item["id"].ToString(), ["name"] = item["name"].ToString(), ["isSectionColumns"] = 0 };
    }

    static JsonObject Page(JsonObject data, int total)
    {
        return new JsonObject
        {
            ["status"] = "200", ["total"] = total, ["extra"] = null, ["message"] = "success",
            ["rows"] = new JsonObject { ["total"] = total, ["data"] = data }
        };
    }

    // As SignUtil.buildSign makes it: the sorted fields but "sign", then key=secret, MD5 in hex.
    string Sign(SortedDictionary<string, string> fields)
    {
        var text = new StringBuilder();
        foreach (var pair in fields) text.Append(pair.Key).Append('=').Append(pair.Value).Append('&');
        text.Append("key=").Append(secret);
        return Md5(Encoding.UTF8.GetBytes(text.ToString()));
    }

    static string Md5(byte[] data)
    {
        return Convert.ToHexString(MD5.HashData(data)).ToLowerInvariant();
    }
    #endregion

    #region live TV API
    JsonObject Live(string path, HttpListenerRequest request, out int status)
    {
        var q = request.QueryString;
        // Source is MD5(MD5(api key + TerminalSN) + TimeStamp), as JsonHD.InitIos makes it.
        string source = Md5(Encoding.ASCII.GetBytes(Md5(Encoding.ASCII.GetBytes(apiKey + q["TerminalSN"])) + q["TimeStamp"]));
        if (q["Source"] != source) return Error("Result", "403", "source error", out status, 403);
        status = 200;
        var categories = catalogue["live"].AsArray().Select(c => c.AsObject()).ToList();
        var answer = new JsonObject { ["SeqNo"] = q["SeqNo"], ["Result"] = "0", ["Message"] = "success" };
        if (path == "/api/app/ios/livelist")
        {
            answer["data"] = new JsonArray(categories.Select(c => (JsonNode)new JsonObject { ["name"] = c["name"].ToString(), ["catid"] = c["catid"].ToString() }).ToArray());
            return answer;
        }
        if (path == "/api/app/ios/livelistdetail")
        {
            var category = categories.FirstOrDefault(c => c["catid"].ToString() == q["Catid"]);
            if (category == null) return Error("Result", "404", "no such category", out status, 404);
            var channels = category["channels"].AsArray();
            answer["data"] = new JsonObject { ["count"] = channels.Count, ["list"] = channels.DeepClone() };
            return answer;
        }
        return Error("Result", "404", "no such service", out status, 404);
    }
    #endregion

    #region images
    // A blank white PNG of the size that "?imageView2/w/W/h/H" asks, else 400 by 300.
    static byte[] BlankPng(string query)
    {
        int width = 400, height = 300;
        var parts = query.Split('/');
        for (int i = 0; i + 1 < parts.Length; i++)
        {
            if (parts[i] == "w") int.TryParse(parts[i + 1], out width);
            if (parts[i] == "h") int.TryParse(parts[i + 1], out height);
        }
        var png = new MemoryStream();
        png.Write(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G', 13, 10, 26, 10 });
        var header = new byte[13];
        BigEndian(header, 0, width);
        BigEndian(header, 4, height);
        header[8] = 8;  // bit depth; colour type 0 is greyscale
        Chunk(png, "IHDR", header);
        var pixels = new MemoryStream();
        using (var z = new ZLibStream(pixels, CompressionLevel.Fastest, true))
        {
            var row = Enumerable.Repeat((byte)0xFF, width + 1).ToArray();
            row[0] = 0;  // no filter
            for (int y = 0; y < height; y++) z.Write(row, 0, row.Length);
        }
        Chunk(png, "IDAT", pixels.ToArray());
        Chunk(png, "IEND", new byte[0]);
        return png.ToArray();
    }

    static void Chunk(Stream png, string type, byte[] data)
    {
        var length = new byte[4];
        BigEndian(length, 0, data.Length);
        png.Write(length);
        var typed = Encoding.ASCII.GetBytes(type).Concat(data).ToArray();
        png.Write(typed);
        var crc = new byte[4];
        BigEndian(crc, 0, (int)Crc32(typed));
        png.Write(crc);
    }

    static uint Crc32(byte[] data)
    {
        uint crc = 0xFFFFFFFF;
        foreach (byte b in data)
        {
            crc ^= b;
            for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
        }
        return ~crc;
    }

    static void BigEndian(byte[] buffer, int at, int value)
    {
        buffer[at] = (byte)(value >> 24); buffer[at + 1] = (byte)(value >> 16); buffer[at + 2] = (byte)(value >> 8); buffer[at + 3] = (byte)value;
    }
    #endregion
}
