// Replacement for the time page that every_day_reward reads. It listens on 127.0.0.1 at the port it
// is given and answers every request, the proxy form too, with this machine's date and time in the
// page's layout: split on ':', part 44 holds a word, the date as dd/mm/yyyy and the hour, part 45
// the minutes, part 46 the seconds followed by '<'.
using System.Net;
using System.Net.Sockets;
using System.Text;

public static class time_page
{
    static void Main(string[] args)
    {
        Console.WriteLine("time page on 127.0.0.1:" + start(int.Parse(args[0])));
        Thread.Sleep(Timeout.Infinite);
    }

    // Starts answering in the background and gives the port it listens on (0 picks a free one).
    public static int start(int port)
    {
        var listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Task.Run(async () =>
        {
            while (true) _ = answer(await listener.AcceptTcpClientAsync());
        });
        return ((IPEndPoint)listener.LocalEndpoint).Port;
    }

    static async Task answer(TcpClient client)
    {
        using (client)
        {
            var stream = client.GetStream();
            var reader = new StreamReader(stream, Encoding.ASCII);
            while (!string.IsNullOrEmpty(await reader.ReadLineAsync())) { }
            var now = DateTime.Now;
            string body = new string(':', 44) + now.ToString("'Now 'dd'/'MM'/'yyyy HH':'mm':'ss'<'");
            string response = $"HTTP/1.1 200 OK\r\nContent-Type: text/html\r\nContent-Length: {body.Length}\r\nConnection: close\r\n\r\n{body}";
            await stream.WriteAsync(Encoding.ASCII.GetBytes(response));
        }
    }
}
