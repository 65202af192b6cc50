// Stand-in for the host's agent framework (AOF) core: agents, composites, agent factories found by
// reflection, and the registry that maps a service name to the factory that provides its commands.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Sage.AOF
{
	/// <summary>A unit of behaviour that runs on a working set.</summary>
	public interface IAgent
	{
		string InstanceName { get; set; }

		/// <summary>Runs the agent on the working set.</summary>
		void Activate(WorkingSet workingSet);
	}

	/// <summary>Base of every agent: keeps the working set and calls <see cref="OnActivate"/> once.</summary>
	public abstract class Agent : IAgent
	{
		bool activated;

		public string InstanceName { get; set; }

		/// <summary>The working set the agent was activated on.</summary>
		public WorkingSet workingSet { get; set; }

		public void Activate(WorkingSet workingSet)
		{
			this.workingSet = workingSet;
			if (activated)
				return;
			activated = true;
			OnActivate();
		}

		protected abstract void OnActivate();
	}

	/// <summary>Runs its children in the order they were added; a child that throws stops the rest.</summary>
	public class CompositeAgent : Agent
	{
		readonly List<IAgent> agents = new List<IAgent>();

		public void AddAgent(IAgent agent)
		{
			agents.Add(agent);
		}

		protected override void OnActivate()
		{
			foreach (IAgent agent in agents)
				agent.Activate(workingSet);
		}
	}

	/// <summary>Marks a class whose [AgentId] methods build agents; subclasses inherit the mark.</summary>
	[AttributeUsage(AttributeTargets.Class, Inherited = true)]
	public class AgentFactoryAttribute : Attribute
	{
	}

	/// <summary>Names the agent a factory method builds.</summary>
	[AttributeUsage(AttributeTargets.Method)]
	public class AgentIdAttribute : Attribute
	{
		public AgentIdAttribute(string id) { Id = id; }

		public string Id { get; }
	}

	/// <summary>Gives the agent for an id (a service's command).</summary>
	public interface IAgentFactory
	{
		IAgent GetAgent(string agentId);
	}

	/// <summary>
	/// Finds the public [AgentId] method for an id on the classes that are, or derive from, an
	/// [AgentFactory] class in the loaded assemblies; creates the class and returns the method's agent.
	/// </summary>
	public class ReflectionAgentFactory : IAgentFactory
	{
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static readonly HashSet<Assembly> scanned = new HashSet<Assembly>();

		/// <summary>The agent for the id; null when no factory method has that id.</summary>
		public IAgent GetAgent(string agentId)
		{
			MethodInfo method = Find(agentId);
			if (method == null)
				return null;
			try
			{
				return (IAgent)method.Invoke(Activator.CreateInstance(method.ReflectedType), null);
			}
			catch (TargetInvocationException e)
			{
				throw e.InnerException;
			}
		}

		static MethodInfo Find(string agentId)
		{
			lock (methods)
			{
				string framework = typeof(IAgent).Assembly.GetName().Name;
				foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies().Where(a => !scanned.Contains(a)).ToList())
				{
					scanned.Add(assembly);
					if (assembly.IsDynamic || !assembly.GetReferencedAssemblies().Any(r => r.Name == framework))
						continue;
					Type[] types;
					try { types = assembly.GetTypes(); }
					catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
					foreach (Type type in types.Where(t => t.IsClass && !t.IsAbstract && t.IsDefined(typeof(AgentFactoryAttribute), true)))
						foreach (MethodInfo method in type.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
							foreach (AgentIdAttribute id in method.GetCustomAttributes(typeof(AgentIdAttribute), false))
								methods[id.Id] = method;
				}
				return methods.TryGetValue(agentId, out MethodInfo found) ? found : null;
			}
		}
	}

	/// <summary>Maps a service name to the factory that provides its commands.</summary>
	public static class ServiceRegistry
	{
		static readonly Dictionary<string, IAgentFactory> services = new Dictionary<string, IAgentFactory>(StringComparer.OrdinalIgnoreCase)
		{
			{ "DataFolderConfigurationService", new Sage.Business.CRE.SetupCentral.DataFolderConfigurationService() },
		};

		/// <summary>Registers (or replaces) the provider of a service.</summary>
		public static void Register(string serviceName, IAgentFactory provider)
		{
			lock (services)
				services[serviceName] = provider;
		}

		/// <summary>The provider of a service; throws when none is registered.</summary>
		public static IAgentFactory GetService(string serviceName)
		{
			lock (services)
				return services.TryGetValue(serviceName, out IAgentFactory provider)
					? provider
					: throw new KeyNotFoundException("No provider is registered for service " + serviceName);
		}
	}
}
