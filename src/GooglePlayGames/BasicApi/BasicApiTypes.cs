/*
 * Defines a choice between cache-or-network and network-only reads, and an invitation-received
 * callback signature with an auto-accept flag.
 */
using GooglePlayGames.BasicApi.Multiplayer;

namespace GooglePlayGames.BasicApi {

    public enum DataSource {
        ReadCacheOrNetwork = 0,
        ReadNetworkOnly = 1
    }

    public delegate void InvitationReceivedDelegate (Invitation invitation, bool shouldAutoAccept);

}
