/*
 * Builds and sends one email synchronously inside the constructor, so creating an instance is the
 * whole operation, and the client and message are disposed when it returns.
 */
using UnityEngine;
using System.Net.Mail;	// Required for mail handling
using System.Net;		// Required for SMTP server handling
using System.Net.Security;

public class MailClient {
	public MailClient(string smtpServer, int port, string from, string fromName, string password, string username, string mailto, string message) {
		using SmtpClient client = new SmtpClient(smtpServer);
		using MailMessage mail = new MailMessage();		

		// Mail and subject
		mail.From = new MailAddress(from, fromName);
		mail.To.Add(mailto);
		mail.Subject = "SKY CUBE Report Message";
		
		mail.Body = message;				

		// Port
		client.Port = port;
		// NetworkCredential takes the username first, while this constructor's parameters put
		// password before username.
		client.Credentials = new NetworkCredential(username, password);
		client.EnableSsl = true;
        // Sets a process-wide callback that accepts the server certificate only when SSL reports
        // no policy errors.
        ServicePointManager.ServerCertificateValidationCallback = delegate(object s, System.Security.Cryptography.X509Certificates.X509Certificate
		certificate, System.Security.Cryptography.X509Certificates.X509Chain chain, SslPolicyErrors sslPolicyErrors) { return sslPolicyErrors == SslPolicyErrors.None; };               
		// Send blocks until it finishes and throws on failure, so the log below runs only after a
		// send that did not throw.
		client.Send(mail);
		Debug.Log ("Success");
	}
}
