// Stand-in for the serial server behind Registration.SERIAL_INFO_URL: a local HTTP server that refuses every
// serial, answering {"code":1}. Start gives the address on 127.0.0.1 to point SERIAL_INFO_URL at.
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

public class SerialServer {
	public static string Start () {
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		string url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
		probe.Stop();
		HttpListener listener = new HttpListener();
		listener.Prefixes.Add(url);
		listener.Start();
		Task.Run(() => {
			while (true) {
				HttpListenerContext context = listener.GetContext();
				byte[] answer = Encoding.UTF8.GetBytes("{\"code\":1}");
				context.Response.OutputStream.Write(answer, 0, answer.Length);
				context.Response.Close();
			}
		});
		return url + "serial.php";
	}
}
