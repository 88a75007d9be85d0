/*
 * Runs a one-request HttpListener on a free loopback port and points HttpServer.baseUrl at it, so
 * createPost's request and return value can both be checked. The second test aims at a port where
 * nothing is listening.
 */
using MiniDtu_Pro.Service;
using MiniDtu_Pro.Tool;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using Xunit;

public class HttpServerTests
{
    [Fact]
    public async Task CreatePostSendsTheJsonToBaseUrlPlusPathAndReturnsTheReply()
    {
        int port = Util.GetRandomPort();
        using HttpListener listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        listener.Start();
        string path = null, method = null, body = null;
        // GetContext blocks for a single request, so the server runs on a worker task while
        // createPost blocks the test thread.
        Task server = Task.Run(() =>
        {
            HttpListenerContext context = listener.GetContext();
            path = context.Request.Url.AbsolutePath;
            method = context.Request.HttpMethod;
            body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
            byte[] reply = Encoding.UTF8.GetBytes("{\"code\":200,\"msg\":\"操作成功\"}");
            context.Response.OutputStream.Write(reply, 0, reply.Length);
            context.Response.Close();
        });

        HttpServer.baseUrl = "http://127.0.0.1:" + port + "/";
        string result = HttpServer.createPost("/prod-api/iot/snManager/addSn", "{\"sn\":\"123\"}");
        // Awaiting the task before the asserts makes sure path, method and body have been written.
        await server;

        Assert.Equal("{\"code\":200,\"msg\":\"操作成功\"}", result);
        Assert.Equal("/prod-api/iot/snManager/addSn", path);
        Assert.Equal("POST", method);
        Assert.Equal("{\"sn\":\"123\"}", body);
    }

    [Fact]
    public void CreatePostReturnsEmptyWhenNothingAnswers()
    {
        // GetRandomPort stops its listener before returning, so nothing answers on this port and
        // createPost gives back an empty string.
        HttpServer.baseUrl = "http://127.0.0.1:" + Util.GetRandomPort();
        Assert.Equal("", HttpServer.createPost("/prod-api/iot/snManager/remove/", "{}"));
    }
}
