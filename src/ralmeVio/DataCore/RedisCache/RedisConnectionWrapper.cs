using System;
using System.Configuration;
using StackExchange.Redis;

namespace ralmeVio.DataCore.RedisCache
{
    /// <summary>
    /// One connection to the Redis server named by appSettings "RedisConnectionString" (a
    /// StackExchange.Redis configuration string such as "127.0.0.1:6379"). Without that key, or
    /// when the server cannot be reached, its members throw and the caller falls back.
    /// </summary>
    public class RedisConnectionWrapper
    {
        private static readonly Lazy<RedisConnectionWrapper> instance = new Lazy<RedisConnectionWrapper>(() => new RedisConnectionWrapper());
        private readonly Lazy<ConnectionMultiplexer> connection = new Lazy<ConnectionMultiplexer>(() =>
            ConnectionMultiplexer.Connect(ConfigurationManager.AppSettings["RedisConnectionString"] ?? throw new ConfigurationErrorsException("appSettings RedisConnectionString is missing")));

        public static RedisConnectionWrapper Instance
        {
            get { return instance.Value; }
        }

        /// <summary>
        /// Runs action while holding the lock named key, which expires after expiry. Returns false,
        /// without running action, when another caller holds the lock.
        /// </summary>
        public bool PerformActionWithLock(string key, TimeSpan expiry, Action action)
        {
            IDatabase database = connection.Value.GetDatabase();
            string token = Guid.NewGuid().ToString();
            if (!database.LockTake(key, token, expiry))
            {
                return false;
            }
            try
            {
                action();
                return true;
            }
            finally
            {
                database.LockRelease(key, token);
            }
        }
    }
}
