/// <summary>
/// Carries a StatusCode and a message so that callers get expected failures as values, not
/// exceptions; ToString puts the message first, as in "Role(s) not found. Code:Failed".
/// </summary>
public struct Status
{
    private StatusCode _code;
    private string _message;

    public Status(StatusCode code, string msg)
    {
        _code = code;
        _message = msg;
    }

    public StatusCode Code
    {
        get
        {
            return _code;
        }
        set
        {
            _code = value;
        }
    }

    public string Message
    {
        get
        {
            return _message;
        }
        set
        {
            _message = value;
        }
    }

    public override string ToString()
    {
        return string.Format("{0} Code:{1}", _message, _code.ToString());
    }
}

public enum StatusCode
{
    /// <summary>
    /// Because Failed is zero, default(Status) reads as Failed with a null Message.
    /// </summary>
    Failed = 0,
    Successful = 1
}
