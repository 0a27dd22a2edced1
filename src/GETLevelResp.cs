/*
 * Level API response; TestQR treats status 0 as success and reads data.
 */
using UnityEngine;

public class GETLevelResp
{
    public int status;
    public Level data;
    public string msg;
}
