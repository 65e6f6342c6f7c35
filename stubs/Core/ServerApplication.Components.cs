// Stand-in for the suite's platform (host): creating business components by moniker (the full
// name of the class) or by interface, and running the agency event scripts the host registered.
using System;
using System.Collections.Generic;
using Welririx.Core.AccessControl;
using Welririx.Core.Business;
using Welririx.Core.Security;

namespace Welririx.Core
{
    /// <summary>A script the host runs for an event of a moniker.</summary>
    public delegate Result AgencyEventHandler(string moniker, string eventName, IAccessUser user, ref object result, object[] args);

    public static partial class ServerApplication
    {
        private static readonly Dictionary<string, List<AgencyEventHandler>> AgencyEvents = new Dictionary<string, List<AgencyEventHandler>>(StringComparer.OrdinalIgnoreCase);

        /// <summary>Creates the one loaded class implementing T, as the current user's.</summary>
        public static T NewComponent<T>()
        {
            var component = Resolve<T>();
            var business = component as IComponent;
            if (business != null)
                business.UserInfo = UserSecurityService.CurrentUser;
            return component;
        }

        /// <summary>Creates the component of a moniker for a user.</summary>
        public static IComponent NewComponent(string moniker, IAccessUser user)
        {
            var component = Resolve<IComponent>(moniker);
            component.UserInfo = user ?? UserSecurityService.CurrentUser;
            return component;
        }

        public static IComponent NewComponent(string moniker, object options, IAccessUser user)
        {
            return NewComponent(moniker, user);
        }

        public static IComponent NewEnhancedComponent(string moniker, object options, IAccessUser user)
        {
            return NewComponent(moniker, user);
        }

        public static Data.SchemaLoader GetSchemaLoader(Data.CDBProvider provider)
        {
            return new Data.SchemaLoader();
        }

        public static bool MonikerExists(string moniker)
        {
            var type = FindType(moniker);
            return type != null && typeof(IComponent).IsAssignableFrom(type);
        }

        /// <summary>Registers a script to run for an event of a moniker.</summary>
        public static void RegisterAgencyEvent(string moniker, string eventName, AgencyEventHandler handler)
        {
            lock (AgencyEvents)
            {
                List<AgencyEventHandler> handlers;
                if (!AgencyEvents.TryGetValue(moniker + "|" + eventName, out handlers))
                    AgencyEvents.Add(moniker + "|" + eventName, handlers = new List<AgencyEventHandler>());
                handlers.Add(handler);
            }
        }

        /// <summary>Runs every script registered for the event of the moniker; none registered is a success.</summary>
        public static Result InvokeAllAgencyEvents(string moniker, string eventName, IAccessUser user, ref object result, params object[] args)
        {
            AgencyEventHandler[] handlers;
            lock (AgencyEvents)
            {
                List<AgencyEventHandler> registered;
                handlers = AgencyEvents.TryGetValue(moniker + "|" + eventName, out registered) ? registered.ToArray() : new AgencyEventHandler[0];
            }
            var outcome = Result.Success;
            foreach (var handler in handlers)
            {
                try
                {
                    outcome += handler(moniker, eventName, user, ref result, args);
                }
                catch (Exception ex)
                {
                    outcome += new Result("AgencyEvents", -1, ResultSeverity.Error, ex);
                }
            }
            return outcome;
        }

        public static void LogEntry(ResultSeverity severity, string message)
        {
            var log = Logging.LogService.GetLogger("Welririx");
            if (severity >= ResultSeverity.ValidationError)
                log.Error(message);
            else if (severity == ResultSeverity.Warning)
                log.Warn(message);
            else
                log.Info(message);
        }
    }
}
