/*
 * Declares listener contracts for nearby discovery (an endpoint is found, or lost by id) and for
 * messaging (bytes received with a reliability flag, or a remote endpoint disconnects), plus
 * initialization status codes.
 */
namespace GooglePlayGames.BasicApi.Nearby {

    public interface IDiscoveryListener {
        void OnEndpointFound (EndpointDetails discoveredEndpoint);
        void OnEndpointLost (string lostEndpointId);
    }

    public interface IMessageListener {
        void OnMessageReceived (string remoteEndpointId, byte[] data, bool isReliableMessage);
        void OnRemoteEndpointDisconnected (string remoteEndpointId);
    }

    public enum InitializationStatus {
        Success = 0,
        VersionUpdateRequired = 1,
        InternalError = 2
    }

}
