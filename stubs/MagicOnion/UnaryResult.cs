// Replacement for the MagicOnion client library: the awaitable reply of a unary call.
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace MagicOnion
{
    public readonly struct UnaryResult<TResponse>
    {
        readonly Task<TResponse> response;

        public UnaryResult(Task<TResponse> response)
        {
            this.response = response;
        }

        /// <summary>
        /// Gives the deserialised reply, or throws the call's RpcException.
        /// </summary>
        public TaskAwaiter<TResponse> GetAwaiter()
        {
            return response.GetAwaiter();
        }
    }
}
