// The report mail reaches a real SMTP server on this machine over STARTTLS.
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using Xunit;

public class MailTests : Game
{
	[Fact]
	public void ReportMailIsReceivedWithItsSubjectAndTextAndAnEmptyOneIsNotSent()
	{
		// A self-signed certificate for localhost that this machine trusts while the test runs.
		string dir = Directory.CreateTempSubdirectory().FullName;
		// The key is exported to key.pem below, next to the certificate, so the mail server can
		// present it for STARTTLS.
		RSA key = RSA.Create(2048);
		CertificateRequest request = new CertificateRequest("CN=localhost", key, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
		SubjectAlternativeNameBuilder names = new SubjectAlternativeNameBuilder();
		names.AddDnsName("localhost");
		request.CertificateExtensions.Add(names.Build());
		X509Certificate2 cert = request.CreateSelfSigned(DateTimeOffset.Now.AddDays(-1), DateTimeOffset.Now.AddDays(1));
		File.WriteAllText(Path.Combine(dir, "cert.pem"), cert.ExportCertificatePem());
		File.WriteAllText(Path.Combine(dir, "key.pem"), key.ExportPkcs8PrivateKeyPem());
		string trusted = "/usr/local/share/ca-certificates/mail-test-localhost.crt";
		File.WriteAllText(trusted, cert.ExportCertificatePem());
		Process.Start(new ProcessStartInfo("update-ca-certificates") { RedirectStandardOutput = true }).WaitForExit();
		// Port 0 lets the system pick a free port. The listener is stopped at once so the mail
		// server can bind that same number.
		TcpListener free = new TcpListener(IPAddress.Loopback, 0);
		free.Start();
		int port = ((IPEndPoint)free.LocalEndpoint).Port;
		free.Stop();
		// -u keeps Python's output unbuffered, so printed messages are in the pipe before the
		// kill. The relative cert.pem and key.pem resolve against WorkingDirectory. aiosmtpd's
		// default handler prints each message after a MESSAGE FOLLOWS marker.
		Process server = Process.Start(new ProcessStartInfo("/usr/bin/python3", "-u -m aiosmtpd -n -l localhost:" + port + " --tlscert cert.pem --tlskey key.pem")
			{ WorkingDirectory = dir, RedirectStandardOutput = true });
		try
		{
			// Up to 100 polls 100 ms apart, about ten seconds, until a connection is accepted.
			for (int i = 0; i < 100 && !Listening(port); i++) Thread.Sleep(100);
			Start();
			// The port is set after Start because the Mail object only exists once the menu scene
			// is loaded.
			Find<MAILSEND>("Mail").port = port;
			// The first click carries no report text and the second does; the checks below expect
			// just one message from the two.
			Press("OnClick");
			Press("OnClick the axe came too soon");
			// The server never exits on its own, so it is killed first; otherwise ReadToEnd would
			// wait forever for the pipe to close.
			server.Kill();
			string received = server.StandardOutput.ReadToEnd();
			Assert.Contains("Subject: SKY CUBE Report Message", received);
			Assert.Contains("the axe came too soon", received);
			// Each received message adds one part after a marker, so exactly one part with a
			// Subject header means exactly one mail arrived.
			Assert.Single(received.Split("MESSAGE FOLLOWS"), part => part.Contains("Subject:"));
		}
		finally
		{
			if (!server.HasExited) server.Kill();
			File.Delete(trusted);
			// --fresh rebuilds the trust bundle without the removed certificate.
			Process.Start(new ProcessStartInfo("update-ca-certificates", "--fresh") { RedirectStandardOutput = true }).WaitForExit();
			Directory.Delete(dir, true);
		}
	}

	static bool Listening(int port)
	{
		try
		{
			new TcpClient("localhost", port).Dispose();
			return true;
		}
		catch (SocketException)
		{
			return false;
		}
	}
}
