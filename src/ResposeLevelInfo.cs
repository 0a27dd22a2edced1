/*
 * Server response carrying a status, a message and the list of levels.
 */
using System.Collections.Generic;

public class ResposeLevelInfo
{
    
    public int status;
    public List<Level> data;
    public string msg;

}
