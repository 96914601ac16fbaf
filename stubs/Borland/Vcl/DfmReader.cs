// Stand-in for the VCL's form loading (TReader reading a form's view): reads the text .dfm that ships
// beside the form's unit as an embedded resource named "<form class full name>.dfm" (e.g.
// <EmbeddedResource Include="src/Unit1.dfm" LogicalName="Unit1.TForm1.dfm" />), creates each
// component, stores it in the form's field of the same name, sets its properties and binds its
// handlers to the form's methods.
//
// How a component class plugs in (nothing here needs to change):
// - `object Name: TClassName` finds the class by its short name: first the type of the form's field
//   Name, then every loaded assembly, then the assemblies the form's assembly references. The class
//   needs a public constructor taking (System.ComponentModel.Component AOwner) (the form is passed)
//   or a public parameterless one. A TControl nested in a TWinControl gets it as Parent.
// - `Prop = value` sets the public property or field Prop (case-insensitive) by reflection; a
//   dotted path (`Lines.Strings`) walks through the properties first. Values: whole numbers,
//   'strings' (with #nnn character codes, joined with +), True/False, identifiers (an enum member),
//   `X.Strings = ( 'a' 'b' )` (the lines of a TStrings), `OnX = Method` (a delegate-typed property
//   or field, bound to the form's method Method). An unknown property raises, naming it.
// - Components see Loading = true while their properties are set; Loaded() runs on each when the
//   whole view has been read (e.g. a server whose Active = True starts only then).
namespace Borland.Vcl
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Globalization;
	using System.IO;
	using System.Reflection;
	using System.Text;

	public static partial class DfmReader
	{
		/// <summary>An identifier value (enum member, component name, method name, True/False).</summary>
		sealed class Ident { public string Name; }

		const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.IgnoreCase;

		/// <summary>Reads the view of Form's class from its assembly's resources.</summary>
		public static void ReadForm(TForm Form)
		{
			Type type = Form.GetType();
			string name = type.FullName + ".dfm";
			Stream stream = type.Assembly.GetManifestResourceStream(name);
			if (stream == null) throw new Exception("Resource " + name + " not found");
			using (var reader = new StreamReader(stream, Encoding.UTF8))
				Read(Form, reader.ReadToEnd());
		}

		/// <summary>Reads a view's text into Form.</summary>
		public static void Read(TForm Form, string Text)
		{
			var state = new State { Form = Form, Tokens = Tokenize(Text) };
			state.ReadObject(null, true);
			foreach (TComponent component in state.Created) component.Loaded();
			Form.Loaded();
		}

		sealed class State
		{
			public TForm Form;
			public List<string> Tokens;
			public int Pos;
			public readonly List<TComponent> Created = new List<TComponent>();

			string Peek => Pos < Tokens.Count ? Tokens[Pos] : "";
			string Next() => Pos < Tokens.Count ? Tokens[Pos++] : throw new Exception(".dfm ends too early");

			void Expect(string token)
			{
				string next = Next();
				if (next != token) throw new Exception(".dfm: expected " + token + ", found " + next);
			}

			static bool IsObject(string token) => token.Equals("object", StringComparison.OrdinalIgnoreCase);

			public void ReadObject(TWinControl Parent, bool Root)
			{
				if (!IsObject(Next())) throw new Exception(".dfm: expected object");
				string name = Next();
				Expect(":");
				string className = Next();
				object instance;
				if (Root)
				{
					instance = Form;
					Form.Name = name;
					Form.Loading = true;
				}
				else instance = Create(name, className, Parent);
				TWinControl childParent = instance as TWinControl ?? Parent;
				while (true)
				{
					if (IsObject(Peek)) ReadObject(childParent, false);
					else if (Peek.Equals("end", StringComparison.OrdinalIgnoreCase)) { Next(); return; }
					else
					{
						string path = Next();
						Expect("=");
						Apply(instance, path, ReadValue());
					}
				}
			}

			TComponent Create(string Name, string ClassName, TWinControl Parent)
			{
				Type type = FindClass(Form, Name, ClassName);
				ConstructorInfo withOwner = type.GetConstructor(new[] { typeof(System.ComponentModel.Component) });
				object created = withOwner != null ? withOwner.Invoke(new object[] { Form }) : Activator.CreateInstance(type);
				var component = (TComponent)created;
				component.Name = Name;
				component.Loading = true;
				Created.Add(component);
				FieldInfo field = Form.GetType().GetField(Name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (field != null) field.SetValue(Form, component);
				if (component is TControl control && Parent != null) control.Parent = Parent;
				return component;
			}

			object ReadValue()
			{
				string token = Next();
				char first = token[0];
				if (first == '\'' || first == '#')
				{
					var text = new StringBuilder(Unquote(token));
					while (Peek == "+") { Next(); text.Append(Unquote(Next())); }
					return text.ToString();
				}
				if (first == '(')
				{
					var list = new List<object>();
					while (Peek != ")") list.Add(ReadValue());
					Next();
					return list;
				}
				if (first == '-' || char.IsDigit(first)) return int.Parse(token, CultureInfo.InvariantCulture);
				return new Ident { Name = token };
			}

			void Apply(object Target, string Path, object Value)
			{
				string[] parts = Path.Split('.');
				for (int i = 0; i < parts.Length - 1; i++)
				{
					MemberInfo member = FindMember(Target, parts[i]);
					Target = member is PropertyInfo property ? property.GetValue(Target) : ((FieldInfo)member).GetValue(Target);
				}
				string last = parts[parts.Length - 1];
				if (Target is TStrings strings && last.Equals("Strings", StringComparison.OrdinalIgnoreCase))
				{
					strings.Clear();
					foreach (object line in (IList)Value) strings.Add((string)line);
					return;
				}
				MemberInfo target = FindMember(Target, last);
				Type type = target is PropertyInfo p ? p.PropertyType : ((FieldInfo)target).FieldType;
				SetMember(Target, target, Convert(Value, type));
			}

			object Convert(object Value, Type Type)
			{
				if (Value is Ident ident)
				{
					if (typeof(Delegate).IsAssignableFrom(Type))
					{
						MethodInfo method = Form.GetType().GetMethod(ident.Name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.IgnoreCase);
						if (method == null) throw new Exception(".dfm: the form has no method " + ident.Name);
						return Delegate.CreateDelegate(Type, Form, method);
					}
					if (Type == typeof(bool)) return bool.Parse(ident.Name);
					if (Type.IsEnum) return Enum.Parse(Type, ident.Name, true);
					throw new Exception(".dfm: " + ident.Name + " is no value of " + Type.Name);
				}
				if (Type.IsEnum) return Enum.ToObject(Type, Value);
				if (Type == typeof(char) && Value is string text) return text[0];
				if (Type.IsInstanceOfType(Value)) return Value;
				return System.Convert.ChangeType(Value, Type, CultureInfo.InvariantCulture);
			}
		}

		static MemberInfo FindMember(object Target, string Name)
		{
			Type type = Target.GetType();
			MemberInfo member = (MemberInfo)type.GetProperty(Name, Members) ?? type.GetField(Name, Members);
			if (member == null) throw new Exception(".dfm: " + type.Name + " has no property " + Name);
			return member;
		}

		static void SetMember(object Target, MemberInfo Member, object Value)
		{
			if (Member is PropertyInfo property) property.SetValue(Target, Value);
			else ((FieldInfo)Member).SetValue(Target, Value);
		}

		/// <summary>The component class named ClassName: the form's field type, or a class of that name in any assembly.</summary>
		public static Type FindClass(TForm Form, string FieldName, string ClassName)
		{
			FieldInfo field = Form.GetType().GetField(FieldName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (field != null && field.FieldType.Name == ClassName) return field.FieldType;
			Type found = Search(AppDomain.CurrentDomain.GetAssemblies(), ClassName);
			if (found != null) return found;
			var referenced = new List<Assembly>();
			foreach (AssemblyName name in Form.GetType().Assembly.GetReferencedAssemblies())
				try { referenced.Add(Assembly.Load(name)); } catch (Exception) { }
			return Search(referenced.ToArray(), ClassName) ?? throw new Exception("Class " + ClassName + " not found");
		}

		static Type Search(Assembly[] Assemblies, string ClassName)
		{
			foreach (Assembly assembly in Assemblies)
			{
				Type[] types;
				try { types = assembly.GetTypes(); }
				catch (ReflectionTypeLoadException e) { types = e.Types; }
				foreach (Type type in types)
					if (type != null && type.Name == ClassName && typeof(TComponent).IsAssignableFrom(type)) return type;
			}
			return null;
		}

		/// <summary>The .dfm text's tokens: names (with dots), numbers, quoted strings with #codes, symbols.</summary>
		static List<string> Tokenize(string Text)
		{
			var tokens = new List<string>();
			int i = 0;
			while (i < Text.Length)
			{
				char c = Text[i];
				int start = i;
				if (char.IsWhiteSpace(c)) { i++; continue; }
				if (c == '\'' || c == '#')
				{
					while (i < Text.Length && (Text[i] == '\'' || Text[i] == '#'))
					{
						if (Text[i] == '#') { i++; while (i < Text.Length && char.IsDigit(Text[i])) i++; }
						else { i++; while (i < Text.Length && !(Text[i] == '\'' && (i + 1 >= Text.Length || Text[i + 1] != '\''))) i += Text[i] == '\'' ? 2 : 1; i++; }
					}
				}
				else if (char.IsLetterOrDigit(c) || c == '_' || (c == '-' && i + 1 < Text.Length && char.IsDigit(Text[i + 1])))
				{
					i++;
					while (i < Text.Length && (char.IsLetterOrDigit(Text[i]) || Text[i] == '_' || Text[i] == '.')) i++;
				}
				else i++;
				tokens.Add(Text.Substring(start, i - start));
			}
			return tokens;
		}

		/// <summary>A quoted string token's text: 'it''s' gives it's, #13#10 give characters.</summary>
		static string Unquote(string Token)
		{
			var text = new StringBuilder();
			int i = 0;
			while (i < Token.Length)
			{
				if (Token[i] == '#')
				{
					int start = ++i;
					while (i < Token.Length && Token[i] != '#' && Token[i] != '\'') i++;
					string code = Token.Substring(start, i - start);
					text.Append((char)int.Parse(code));
				}
				else
				{
					i++;
					while (i < Token.Length)
					{
						if (Token[i] == '\'')
						{
							if (i + 1 < Token.Length && Token[i + 1] == '\'') { text.Append('\''); i += 2; continue; }
							i++;
							break;
						}
						text.Append(Token[i++]);
					}
				}
			}
			return text.ToString();
		}
	}
}
