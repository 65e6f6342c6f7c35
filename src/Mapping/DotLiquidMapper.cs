/*
 * Renders objects to text through DotLiquid templates loaded from files; in this class every
 * MapFrom path ends in NotSupportedException. MapTo exposes the source as Model and each context
 * message variable under its own name. Each value is wrapped by TypeUtils.ToProxy, so templates
 * read members through DropProxy's reflection-based indexer, which wraps each value it returns
 * again as the template walks deeper.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.XPath;

using DotLiquid;
using DotLiquid.NamingConventions;

using Welririx.Core.Messaging.Processing;

#endregion

namespace Welririx.Core.Messaging.Mapping
{
	public class DotLiquidMapper : IMapper 
	{
		public IList<IFieldFormatter> FieldFormatters { get; private set; }

		public void MapFrom(XPathNavigator source, ref object target, params IMappingTranslation[] translations)
		{
			this.MapFrom(source.OuterXml, ref target, translations);
		}

		public void MapFrom(string source, ref object target, params IMappingTranslation[] translations)
		{
			this.MapFrom(null, source, ref target, translations);
		}

		public void MapFrom(IProcessingContext context, XPathNavigator source, ref object target, params IMappingTranslation[] translations)
		{
			this.MapFrom(context, source.OuterXml, ref target, translations);
		}

		public virtual void MapFrom(IProcessingContext context, string source, ref object target, params IMappingTranslation[] translations)
		{
			throw new NotSupportedException();
		}

		public void MapTo(object source, ref XmlNode target, params IMappingTranslation[] translations)
		{
			this.MapTo(null, source, ref target, translations);
		}

		public void MapTo(object source, ref string target, params IMappingTranslation[] translations)
		{
			this.MapTo(null, source, ref target, translations);
		}

		public void MapTo(IProcessingContext context, object source, ref XmlNode target, params IMappingTranslation[] translations)
		{
			// The rendered string is parsed as XML, and its root element replaces the caller's
			// XmlNode, which may be null.
			var s = target != null ? target.OuterXml : null;
			this.MapTo(context, source, ref s, translations);
			var doc = new XmlDocument();
			doc.LoadXml(s);
			target = doc.DocumentElement;
		}

		public virtual void MapTo(IProcessingContext context, object source, ref string target, params IMappingTranslation[] translations)
		{
			// Set on DotLiquid's static Template, so it affects every template in the process, not
			// just this render.
			Template.NamingConvention = new CSharpNamingConvention();

			// translations must hold at least one entry whose Source is a template file path; an
			// empty array throws IndexOutOfRangeException here.
			var t = FileSystemTemplate.Parse(new FileInfo(translations[0].Source));

			// Invariant culture means 1.5 renders as 1.5 whatever the thread's culture is.
			var hash = new RenderParameters(System.Globalization.CultureInfo.InvariantCulture);
			hash.LocalVariables = new Hash();
			hash.LocalVariables.Add("Model", DotLiquidMapper.CreateProxy(source));

			if (context != null)
			{
				foreach (var kvp in context.Message.Variables)
				{
					hash.LocalVariables.Add(kvp.Key, DotLiquidMapper.CreateProxy(kvp.Value));
				}
			}

			// The incoming target value is never read, only replaced by the rendered text.
			target = t.Render(hash);
		}

		/// <summary>
		/// A non-empty list becomes a lazy sequence of its items, each passed through ToProxy:
		/// List&lt;int&gt; {1, 2} yields 1 and 2 unwrapped, while a list of objects yields
		/// DropProxy wrappers. An empty list is wrapped whole as one DropProxy.
		/// </summary>
		private static object CreateProxy(object source)
		{
			var list = (source as System.Collections.IList);
			if (list != null && list.Count > 0)
			{
				return list.Cast<object>().Select(TypeUtils.ToProxy);
			} 
			
			return TypeUtils.ToProxy(source);
		}
	}

	public class DropProxy : ILiquidizable, IContextAware, IIndexable
	{
		private readonly object _proxy;

		public DropProxy(object proxy)
		{
			this._proxy = proxy;
		}

		/// <summary>
		/// Hands DotLiquid the proxy itself, so template member lookups go to the indexer below.
		/// </summary>
		public object ToLiquid()
		{
			return this;
		}

		public Context Context { get; set; }

		public object this[object key]
		{
			get
			{
				// Keys must be strings, or the cast throws. A public instance method with the
				// key's name is invoked with no arguments. A public property of that name is read
				// afterwards and wins if both exist. A key matching neither yields null.
				object result = null;
				var k = (string)key;

				var method = this._proxy.GetType().GetMethod(k, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public);
				if (method != null)
				{
					result = method.Invoke(this._proxy, null);
				}

				var property = this._proxy.GetType().GetProperty(k, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public);
				if (property != null)
				{
					result = property.GetValue(this._proxy, null);
				}

				// List results become lazy sequences of proxied items; unlike CreateProxy, an
				// empty list here gives an empty sequence.
				if (result is System.Collections.IList)
				{
					return ((System.Collections.IList)result).Cast<object>().Select(TypeUtils.ToProxy);
				}

				return result != null ? TypeUtils.ToProxy(result) : result;
			}
		}

		/// <summary>
		/// Every key is reported present, so unknown names still reach the indexer and get null.
		/// </summary>
		public bool ContainsKey(object key)
		{
			return true;
		}
	}

	public static class TypeUtils
	{
		public static object ToProxy(object obj)
		{
			// Strings, primitives, enums, decimal, DateTime, Guid, TimeSpan and nullables pass
			// through unwrapped. Everything else is wrapped.
			return obj != null && !TypeUtils.IsPrimitive(obj.GetType()) ? new DropProxy(obj) : obj;
		}

		public static bool IsPrimitive(Type t)
		{
			return t == typeof(string)
				|| t.IsPrimitive
				|| t.IsEnum
				|| t == typeof(decimal)
				|| t == typeof(DateTime)
				|| t == typeof(Guid)
				|| t == typeof(TimeSpan)
				|| TypeUtils.IsNullable(t);
		}

		public static bool IsNullable(Type t)
		{
			return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(Nullable<>);
		}
	}

	public static class FileSystemTemplate
	{
		/// <summary>
		/// The file is read and parsed again on each call; nothing is cached here.
		/// </summary>
		public static Template Parse(FileInfo file)
		{
			using (var f = new StreamReader(file.FullName))
			{
				return Template.Parse(f.ReadToEnd());
			}
		}
	}
}
