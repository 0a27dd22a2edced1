/// <summary>
/// Generic server response: a status code, an untyped data payload and a message.
/// </summary>
public class Respose
{

    public int status;
    public System.Object data;
    public string msg;

}
