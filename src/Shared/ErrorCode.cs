namespace MatchThree.Shared
{
    /// <summary>
    /// The outcome of a hub call; NetworkHelper.ErrorCodeHandler has a case for each.
    /// </summary>
    public enum ErrorCode
    {
        None,
        Success,
        Online,
        Seal,
        Frost,
        Disconnect,
        LivesNotEnough,
        ClientError,
        BundleNotExist,
        BundleUsed,
        LivesMoreThanOne,
        LivesFull,
        CoinNotEnough,
        BundleTypeUsed,
        ItemNotEnough,
        TimeException,
        OrderError,
        BudanError,
        MailError,
        MailEmptyError
    }
}
