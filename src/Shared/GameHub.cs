/*
 * Defines the contract that client and server share for one MagicOnion streaming hub. IGameHub
 * lists the calls a client can make over a single duplex connection. IGameHubReceiver lists the
 * callbacks the server can push back on that connection. The data types below travel as
 * MessagePack payloads of those calls, so both sides must agree on their shape and keys.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using MagicOnion;
using MessagePack;
using MongoDB.Bson;

namespace MatchThree.Shared
{
    /// <summary>
    /// Each method here becomes one message on the shared stream. Methods returning a plain Task
    /// still wait for the server's empty reply, unless they are sent through the client's
    /// fire-and-forget view.
    /// </summary>
    public interface IGameHub : IStreamingHub<IGameHub, IGameHubReceiver>
    {
        //general
        Task<LoginResponse> LoginAsync(string username, string channel);
        Task<GetGamerResponse> GetGamerAsync();

        //edit
        Task<UpdateGamerResponse> UpdateGamerAsync(Gender gender);

        //game start
        Task<GameStartResponse> GameStartAsync(int levelId);

        //game over
        Task<GameOverResponse> GameOverAsync(int stars);

        //use bundle
        Task<UseBundleResponse> UseBundleAsync(string codeKey);

        //get ad reward
        Task<ADRewardResponse> GetADRewardAsync();

        //coin convert lives
        Task<CoinConvertLivesResponse> CoinConvertLivesAsync();

        //get steps
        Task<GetStepsResponse> GetStepsAsync(DealType dealType);

        //recharge for lives
        Task<RechargeResponse> RechargeAsync(string orderid, RechargeType rechargeType);

        //coin convert item
        Task<ConvertItemResponse> CoinConvertItemAsync(ItemType itemType);

        //use item
        Task<UseItemResponse> UseItemAsync(ItemType itemType);

        //for restore in battle lives
        Task<RestoreLivesResponse> RestoreLivesAsync();

        //ad double reward
        Task<AdDoubleResponse> AdDoubleRewardAsync(DropItemData dropItemData);

        //ad convert item
        Task<AdConvertItemResponse> AdConvertItemAsync(DropItemData dropItemData);

        //buy coins
        Task<BuyCoinsResponse> BuyCoinsAsync(string productName, int rechargeType, string orderid, long amount);

        //find orderid status
        Task<FindOrderStatusResponse> FindOrderStatusAsync(string orderid);

        /// <summary>
        /// Takes no arguments, so the client sends only the method id and an empty Nil payload.
        /// </summary>
        Task<BudanResponse> BudanAsync();

        //find valid mail or not
        Task<ValidMailResponse> FindValidMailAsync();

        //get mail reward
        Task<GetMailRewardResponse> GetMailRewardAsync(string mailId);

        //move ad limit
        Task<MoveAdLimitResponse> MoveAdLimitAsync(int level);
        
        //---------------------------------------------------------------
        Task JoinAsync(JoinRequest request);
        /// <summary>
        /// LeaveAsync, SendMessageAsync, GenerateException and SampleMethod have no typed result,
        /// so the server answers each of them with an empty Nil reply.
        /// </summary>
        Task LeaveAsync();
        
        Task SendMessageAsync(string message);

        Task GenerateException(string message);

        /// <summary>
        /// The two arguments are packed into one tuple payload, list first and dictionary second,
        /// so that order is part of the wire format.
        /// </summary>
        Task SampleMethod(List<int> sampleList, Dictionary<int, string> sampleDictionary);
    }

    /// <summary>
    /// The client implements these callbacks. GameHubClient.OnBroadcastEvent deserializes each
    /// server broadcast and calls the method here that matches its id.
    /// </summary>
    public interface IGameHubReceiver
    {
        void OnJoin(string name);
        void OnLeave(string name);
        void OnSendMessage(MessageResponse response);
    }

    /// <summary>
    /// Passing true keys the fields by property name, so renaming Coin or ItemId changes the wire
    /// keys and breaks agreement with the other side.
    /// </summary>
    [MessagePackObject(true)]
    public class DropItemData
    {
        public int Coin { get; set; }
        public int ItemId { get; set; }
    }

    /// <summary>
    /// Keyed by property name like DropItemData, so the property names themselves are part of the
    /// payload format.
    /// </summary>
    [MessagePackObject(true)]
    public class MailRewardData
    {
        public string MailId { get; set; }
        public string Title { get; set; }
        public string Content { get; set; }
        public DateTime SendTime { get; set; }
        
        //reward item
        public Dictionary<ItemType,int> ItemDict { get; set; }
    }

    /// <summary>
    /// Has no MessagePackObject attribute of its own, and the IgnoreMember mark keeps the ObjectId
    /// out of any MessagePack payload.
    /// </summary>
    public class MongoId 
    {
        [IgnoreMember] 
        public ObjectId _id { get; set; }
    }

    /// <summary>
    /// Uses integer keys, so fields are written by Key index; the indexes, not the property names,
    /// must stay stable between client and server.
    /// </summary>
    [MessagePackObject]
    public struct JoinRequest
    {
        [Key(0)]
        public string RoomName { get; set; }
        [Key(1)]
        public string UserName { get; set; }
    }

    /// <summary>
    /// This is the payload of the OnSendMessage broadcast, decoded by position through its Key
    /// indexes.
    /// </summary>
    [MessagePackObject]
    public struct MessageResponse
    {
        [Key(0)]
        public string Username { get; set; }
        [Key(1)]
        public string Message { get; set; }
    }
}
