namespace Brarovo.Licensing.Core {
    /// <summary>
    /// The answer to a request for connections: whether they were given, and if not, the module that stopped them.
    /// </summary>
    public sealed class GetConnectionsResponse {
        public enum ResponseStatus {
            Success,
            Unlicensed,
            Expired,
            Exceeded
        }

        private ResponseStatus status;
        private int? moduleId;

        public GetConnectionsResponse(ResponseStatus status) {
            this.status = status;
        }

        public GetConnectionsResponse(ResponseStatus status, int moduleId) {
            this.status = status;
            this.moduleId = moduleId;
        }

        public ResponseStatus Status {
            get { return status; }
        }

        public override string ToString() {
            return moduleId.HasValue ? status + " (module " + moduleId + ")" : status.ToString();
        }
    }
}
