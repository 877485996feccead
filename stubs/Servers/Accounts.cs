// Stand-ins of the game's servers: the accounts both of them know, kept in memory while the servers
// run. The gate stand-in makes an account at its first sign-in and gives it a new login key at each;
// the game stand-in lets a client in with that key and keeps the account's game state (GameAccount).
using System.Collections.Generic;

class Account
{
    public string UserID;
    public long GUID;
    public long LoginKey;
    public string Nickname = "";
    public string DeviceID = "";
    public GameAccount Game;
}

class AccountBook
{
    readonly Dictionary<string, Account> m_byUserID = new Dictionary<string, Account>();
    readonly System.Random m_random = new System.Random();
    long m_lastGUID;

    /// <summary>The user's account, made at the first sign-in; every sign-in gets a new login key.</summary>
    public Account SignIn(string userID)
    {
        Account account;
        if (!m_byUserID.TryGetValue(userID, out account))
        {
            account = new Account { UserID = userID, GUID = ++m_lastGUID };
            m_byUserID.Add(userID, account);
        }
        account.LoginKey = ((long)m_random.Next() << 31) | (uint)m_random.Next();
        return account;
    }

    public Account Find(string userID)
    {
        Account account;
        m_byUserID.TryGetValue(userID ?? "", out account);
        return account;
    }

    public Account FindByGUID(long guid)
    {
        foreach (Account account in m_byUserID.Values)
            if (account.GUID == guid)
                return account;
        return null;
    }

    public Account FindByNickname(string nickname)
    {
        foreach (Account account in m_byUserID.Values)
            if (account.Nickname == nickname)
                return account;
        return null;
    }
}
