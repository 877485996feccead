// RMI: what the server's proxy writes, the game's stub reads back into the same values; an unknown
// RmiID is left for the next stub. (The client's login request is read back in NetworkTests.)
using Nettention.Proud;
using Xunit;

/// <summary>
/// This proxy keeps each outgoing message instead of sending it. Each send overwrites Last, so only
/// the most recent message is kept.
/// </summary>
class SentToClient : Game2Client.Proxy
{
    public Message Last;
    public override void NotifySendByProxy(HostID[] remotes, RmiContext rmiContext, Message msg, string rmiName, RmiID rmiID) { Last = msg; }
}

public class RmiTests
{
    /// <summary>
    /// Wraps raw bytes as a direct, not relayed, message from the given host, so that a stub can
    /// process them.
    /// </summary>
    internal static ReceivedMessage Wire(byte[] bytes, HostID from)
    {
        return new ReceivedMessage { RemoteHostID = from, IsRelayed = false, ReadOnlyMessage = new Message(bytes) };
    }

    [Fact]
    public void BoughtItemReachesGameStubWithAllItsFields()
    {
        // The id is above int.MaxValue (2,147,483,647), so cutting it to 32 bits would change it.
        // The negative grade and the fractional double and float values test sign and precision.
        TItem item = new TItem { m_llItemUUID = 9000000001L, m_nItemTemplateID = 31005, m_sItemCount = 3, m_cItemGrade = -2,
            m_nPreFixID = 7, m_dPeriodStartTime = 1234.5, m_fPeriodRemainTime = 60.25f, m_cAwakenCount = 1, m_nItemExp = 450, m_cUpgradeLevel = 5 };
        TAddItemOptionData option = new TAddItemOptionData { m_nOptionID = 11 };
        option.m_vecOptionParam.Add(new TStatusParam { m_sStatusParamID = 4, m_fStatusValue = 1.5f });
        item.m_vecAddItemOptionData.Add(option);
        item.m_vecLinkSkillLearnTID.Add(501);
        item.m_vecLinkSkillLearnTID.Add(502);
        SentToClient proxy = new SentToClient();
        proxy.AckBuyItem(HostID.HostID_None, RmiContext.ReliableSend, 0, item, (sbyte)ITEM_BUY_TYPE.GEM, 77000);

        GameStub stub = new GameStub();
        TItem got = null;
        int code = -1, money = 0;
        sbyte buyType = 0;
        stub.AckBuyItem = (remote, ctx, err, it, type, m) => { code = err; got = it; buyType = type; money = m; return true; };

        Assert.True(stub.ProcessReceivedMessage(Wire(proxy.Last.ToArray(), HostID.HostID_Server), null));
        Assert.Equal(0, code);
        Assert.Equal((sbyte)ITEM_BUY_TYPE.GEM, buyType);
        Assert.Equal(77000, money);
        // The expected values are cast to each field's exact type because boxed values compare by
        // type too: a boxed (short)3 does not equal a boxed int 3.
        Assert.Equal(new object[] { 9000000001L, 31005, (short)3, (sbyte)-2, 7, 1234.5, 60.25f, (sbyte)1, 450, (sbyte)5 },
            new object[] { got.m_llItemUUID, got.m_nItemTemplateID, got.m_sItemCount, got.m_cItemGrade, got.m_nPreFixID,
                got.m_dPeriodStartTime, got.m_fPeriodRemainTime, got.m_cAwakenCount, got.m_nItemExp, got.m_cUpgradeLevel });
        Assert.Equal(11, Assert.Single(got.m_vecAddItemOptionData).m_nOptionID);
        TStatusParam param = Assert.Single(got.m_vecAddItemOptionData[0].m_vecOptionParam);
        Assert.Equal((short)4, param.m_sStatusParamID);
        Assert.Equal(1.5f, param.m_fStatusValue);
        Assert.Equal(new[] { 501, 502 }, got.m_vecLinkSkillLearnTID);
    }

    [Fact]
    public void UnknownRmiIsLeftUnreadForTheNextStub()
    {
        Message msg = new Message();
        // The RmiID 65000 is followed by an int payload of 5.
        msg.Write((RmiID)65000);
        msg.Write(5);
        ReceivedMessage received = Wire(msg.ToArray(), HostID.HostID_Server);

        Assert.False(new GameStub().ProcessReceivedMessage(received, null));
        // The stub returns false and leaves ReadOffset at 0, so the next stub can read the message
        // from its start.
        Assert.Equal(0, received.ReadOnlyMessage.ReadOffset);
    }
}
