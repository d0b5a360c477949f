/*
 * Emails the input field's text through MailClient, using the server and account fields set on
 * this component.
 */
using UnityEngine;
using UnityEngine.UI;

public class MAILSEND : MonoBehaviour {
	public InputField Messagefield;
	public string smtpServer, from, fromName, mailto, username, password;	// Server name and mail addresses
	public int port;										// Port

	public void OnClick() {
		// An empty message sends nothing, and there is no send call because constructing
		// MailClient performs the send.
		if (Messagefield.text != string.Empty) {
			new MailClient(
                smtpServer, 
                port, 
                from, 
                fromName,
                password,
                username,
                mailto,
                Messagefield.text);
		}
	}

}
