using System.Text;
using System.Text.RegularExpressions;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.CodeAnalysis.CSharp.Syntax;

// gen STATEFILE OUTDIR ITEMS...  : infers missing types/members from their use. State file: json-like lines
// T<tab>ns<tab>name<tab>arity<tab>kind      M<tab>fullname<tab>memberline
var state = args[0]; var outDir = args[1];
var files = new List<string>(); var refs = new List<string>();
void Add(string a)
{
    if (a.StartsWith("@")) { foreach (var l in File.ReadAllLines(a[1..])) if (l.Trim().Length > 0) Add(l.Trim()); }
    else if (a.StartsWith("-r:")) refs.Add(a[3..]);
    else if (Directory.Exists(a)) files.AddRange(Directory.GetFiles(a, "*.cs", SearchOption.AllDirectories));
    else if (a.EndsWith(".cs")) files.Add(a);
}
foreach (var a in args.Skip(2)) Add(a);
var types = new Dictionary<string, (string ns, string name, int arity, string kind)>();
var members = new Dictionary<string, SortedDictionary<string, string>>(); // type key -> member name -> line
if (File.Exists(state))
    foreach (var l in File.ReadAllLines(state))
    {
        var p = l.Split('\t');
        if (p[0] == "T") types[p[1] + "." + p[2] + "`" + p[3]] = (p[1], p[2], int.Parse(p[3]), p[4]);
        else if (p[0] == "M") { if (!members.ContainsKey(p[1])) members[p[1]] = new(); members[p[1]][p[2]] = p[3]; }
    }
var po = new CSharpParseOptions(LanguageVersion.Latest);
var baseTrees = files.Distinct().Select(f => CSharpSyntaxTree.ParseText(File.ReadAllText(f), po, f)).ToList();
var mrefs = refs.Distinct().Select(p => (MetadataReference)MetadataReference.CreateFromFile(p)).ToList();
string Emit()
{
    var sb = new StringBuilder();
    foreach (var n in types.Values.Select(t => t.ns).Distinct().OrderBy(x => x)) sb.AppendLine($"using {n};");
    sb.AppendLine("using System; using System.Collections.Generic;");
    foreach (var g in types.Values.GroupBy(t => t.ns).OrderBy(g => g.Key))
    {
        sb.AppendLine($"namespace {g.Key}\n{{");
        foreach (var t in g.OrderBy(t => t.name))
        {
            var key = t.ns + "." + t.name + "`" + t.arity;
            var tp = t.arity == 0 ? "" : "<" + string.Join(", ", Enumerable.Range(0, t.arity).Select(i => t.arity == 1 ? "T" : "T" + (i + 1))) + ">";
            var kw = t.kind;
            sb.AppendLine($"    public {kw} {t.name}{tp}\n    {{");
            if (members.TryGetValue(key, out var ms)) foreach (var m in ms.Values) sb.AppendLine("        " + m);
            sb.AppendLine("    }");
        }
        sb.AppendLine("}");
    }
    return sb.ToString();
}
var nsExisting = new HashSet<string>();
for (int round = 0; round < 12; round++)
{
    var genTree = CSharpSyntaxTree.ParseText(Emit(), po, "GEN.cs");
    var comp = CSharpCompilation.Create("g", baseTrees.Append(genTree), mrefs, new CSharpCompilationOptions(OutputKind.DynamicallyLinkedLibrary, allowUnsafe: true));
    nsExisting.Clear();
    void Walk(INamespaceSymbol n) { nsExisting.Add(n.ToDisplayString()); foreach (var c in n.GetNamespaceMembers()) Walk(c); }
    Walk(comp.GlobalNamespace);
    var diags = comp.GetDiagnostics().Where(d => d.Severity == DiagnosticSeverity.Error).ToList();
    Console.WriteLine($"round {round}: errors {diags.Count}, types {types.Count}, members {members.Values.Sum(m => m.Count)}");
    int added = 0;
    var srcNames = new HashSet<string>();
    foreach (var tr in baseTrees) foreach (var td in tr.GetRoot().DescendantNodes().OfType<BaseTypeDeclarationSyntax>()) srcNames.Add(td.Identifier.Text + "`" + ((td as TypeDeclarationSyntax)?.TypeParameterList?.Parameters.Count ?? 0));
    foreach (var tr in baseTrees) foreach (var td in tr.GetRoot().DescendantNodes().OfType<DelegateDeclarationSyntax>()) srcNames.Add(td.Identifier.Text + "`" + (td.TypeParameterList?.Parameters.Count ?? 0));
    // ---- missing types
    var typeUses = new Dictionary<string, List<(SyntaxNode node, SyntaxTree tree)>>();
    foreach (var d in diags.Where(d => d.Id is "CS0246" or "CS0103" or "CS0234"))
    {
        var tree = d.Location.SourceTree; if (tree == null || tree == genTree) continue;
        var node = tree.GetRoot().FindNode(d.Location.SourceSpan, false, true);
        if (node.Ancestors().Any(a => a is UsingDirectiveSyntax)) continue;
        string name; int arity = 0; string qual = null;
        if (node is GenericNameSyntax gn) { name = gn.Identifier.Text; arity = gn.TypeArgumentList.Arguments.Count; }
        else if (node is IdentifierNameSyntax id) name = id.Identifier.Text;
        else continue;
        if (d.Id == "CS0234") { var m = Regex.Match(d.GetMessage(), "namespace '([^']+)'"); if (!m.Success) continue; qual = m.Groups[1].Value;
            // only last segment of a qualified name used as type (not namespace part)
            if (node.Parent is QualifiedNameSyntax q && q.Left == node) continue;
            if (node.Parent is MemberAccessExpressionSyntax mq && mq.Expression == node) continue; }
        if (d.Id == "CS0103")
        {   // only X.Member static-like use, or nameof(X)
            if (!(node.Parent is MemberAccessExpressionSyntax ma && ma.Expression == node) || !char.IsUpper(name[0]) && !name.StartsWith("enum") && !name.StartsWith("i")) continue;
        }
        var k = (qual ?? "") + "|" + name + "`" + arity;
        if (!typeUses.ContainsKey(k)) typeUses[k] = new();
        typeUses[k].Add((node, tree));
    }
    foreach (var (k, uses) in typeUses)
    {
        var qual = k.Split('|')[0]; var nm = k.Split('|')[1]; var name = nm.Split('`')[0]; int arity = int.Parse(nm.Split('`')[1]);
        string ns = qual;
        if (ns == "")
        {
            var score = new Dictionary<string, int>();
            foreach (var grp in uses.GroupBy(u => u.tree.FilePath))
            {
                var (node, tree) = grp.First();
                var usings = node.Ancestors().OfType<BaseNamespaceDeclarationSyntax>().SelectMany(n => n.Usings).Concat(tree.GetCompilationUnitRoot().Usings)
                    .Where(u => u.Alias == null && u.StaticKeyword.IsKind(SyntaxKind.None)).Select(u => u.Name.ToString()).Distinct().ToList();
                var cand = new Dictionary<string, int>();
                foreach (var u in usings)
                {
                    if (u.StartsWith("System") || u.StartsWith("NPOI") || u.StartsWith("Newtonsoft") || u.StartsWith("log4net") || u.StartsWith("HtmlAgility")) continue;
                    cand[u] = 100 + (nsExisting.Contains(u) ? 0 : 10);
                }
                var encl = node.Ancestors().OfType<BaseNamespaceDeclarationSyntax>().FirstOrDefault()?.Name.ToString();
                if (encl != null) { var parts = encl.Split('.'); for (int i = parts.Length; i >= 2; i--) { var e = string.Join(".", parts.Take(i)); cand[e] = Math.Max(cand.GetValueOrDefault(e), 95); } }
                foreach (var kv in cand) score[kv.Key] = score.GetValueOrDefault(kv.Key) + kv.Value;
            }
            foreach (var kk in score.Keys.ToList())
            {
                if (name.EndsWith("Message") && kk.Contains(".Message")) score[kk] += 8;
                if (Regex.IsMatch(name, "^I[A-Z].*(Manager|Converter|Analysizer|Editor|Api|Decrypter|Context|Pool|Analyzer)$") && kk == "CYSAREX.Foundation") score[kk] += 8;
                if (Regex.IsMatch(name, "^TS.*MsgType$|^TSKeepAlive|^PipeMsg") && kk == "CYSAREX.Foundation.Helper") score[kk] += 50;
                if (kk == "CYSAREX.Common.Helper" && !Regex.IsMatch(name, "Helper$|Serializer$")) score[kk] -= 60;
                var last = kk.Split('.').Last(); if (name.Contains(last, StringComparison.OrdinalIgnoreCase)) score[kk] += 3;
            }
            ns = score.Count == 0 ? "CYSAREX.Foundation" : score.OrderByDescending(kv => kv.Value).ThenByDescending(kv => kv.Key.Length).First().Key;
        }
        var key = ns + "." + name + "`" + arity;
        if (new[] { "App", "Bookmark", "Business", "Framework", "SQLite", "AppConfigHelper", "BlockDownloadClient", "Data", "Processor", "Database" }.Contains(name)) continue;
        if (types.Values.Any(t => t.name == name && t.arity == arity)) continue;
        if (srcNames.Contains(name + "`" + arity)) { Console.WriteLine("exists in source: " + name); continue; }
        // kind
        bool isNew = uses.Any(u => u.node.Parent is ObjectCreationExpressionSyntax);
        bool allStatic = uses.All(u => u.node.Parent is MemberAccessExpressionSyntax ma && ma.Expression == u.node || u.node.Parent is ArgumentSyntax);
        bool invoked = uses.Any(u => u.node.Parent is MemberAccessExpressionSyntax ma && ma.Parent is InvocationExpressionSyntax);
        string kind = "class";
        if (Regex.IsMatch(name, "^I[A-Z]") && !isNew) kind = "interface";
        else if (!isNew && !invoked && uses.Any(u => u.node.Parent is MemberAccessExpressionSyntax) && uses.Where(u => u.node.Parent is MemberAccessExpressionSyntax).All(u => ((MemberAccessExpressionSyntax)u.node.Parent).Name is IdentifierNameSyntax) && arity == 0 && !Regex.IsMatch(name, "Helper|Util|Manager|Instance")) kind = "enum";
        else if (allStatic && invoked && arity == 0) kind = "static class";
        types[key] = (ns, name, arity, kind); added++;
    }
    // ---- missing members on generated types
    var genNames = new HashSet<string>(types.Values.Select(t => t.name));
    foreach (var d in diags.Where(d => d.Id is "CS1061" or "CS0117"))
    {
        var tree = d.Location.SourceTree; if (tree == null || tree == genTree) continue;
        var sm = comp.GetSemanticModel(tree);
        var node = tree.GetRoot().FindNode(d.Location.SourceSpan, false, true);
        SimpleNameSyntax nameNode = node as SimpleNameSyntax ?? (node as MemberAccessExpressionSyntax)?.Name ?? (node as MemberBindingExpressionSyntax)?.Name;
        if (nameNode == null) continue;
        ITypeSymbol recv = null; bool isStatic = false;
        var access = nameNode.Parent;
        if (access is MemberAccessExpressionSyntax ma)
        {
            var si = sm.GetSymbolInfo(ma.Expression).Symbol;
            if (si is INamedTypeSymbol nt) { recv = nt; isStatic = true; } else recv = sm.GetTypeInfo(ma.Expression).Type;
        }
        else if (access is MemberBindingExpressionSyntax mb)
        {
            var cae = mb.Ancestors().OfType<ConditionalAccessExpressionSyntax>().First(); recv = sm.GetTypeInfo(cae.Expression).Type;
            if (recv is INamedTypeSymbol nn && nn.OriginalDefinition.SpecialType == SpecialType.System_Nullable_T) recv = nn.TypeArguments[0];
        }
        else if (access is AssignmentExpressionSyntax ae && ae.Parent is InitializerExpressionSyntax ie && ie.Parent is BaseObjectCreationExpressionSyntax oc)
            recv = sm.GetTypeInfo(oc).Type;
        if (recv is not INamedTypeSymbol rt) continue;
        var od = rt.OriginalDefinition;
        var rkey = od.ContainingNamespace.ToDisplayString() + "." + od.Name + "`" + od.Arity;
        if (!types.ContainsKey(rkey)) continue;
        var t = types[rkey]; var mname = nameNode.Identifier.Text;
        if (!members.ContainsKey(rkey)) members[rkey] = new();
        if (members[rkey].ContainsKey(mname)) continue;
        string Ty(ITypeSymbol s)
        {
            if (s == null || s.TypeKind == TypeKind.Error || s is IErrorTypeSymbol) return "object";
            if (s.SpecialType == SpecialType.System_Object) return "object";
            if (s is INamedTypeSymbol n && n.IsAnonymousType) return "object";
            if (s.TypeKind == TypeKind.TypeParameter) return "object";
            var str = s.ToDisplayString(SymbolDisplayFormat.FullyQualifiedFormat);
            if (str.Contains("<anonymous")) return "object";
            return str;
        }
        string line;
        bool isInterface = t.kind == "interface"; string mod = isInterface ? "" : (isStatic || t.kind == "static class" ? "public static " : "public ");
        if (t.kind == "enum") line = mname + ",";
        else if (access.Parent is InvocationExpressionSyntax inv && inv.Expression == access || access is MemberBindingExpressionSyntax && access.Parent is InvocationExpressionSyntax)
        {
            var invn = (InvocationExpressionSyntax)access.Parent;
            var ps = new List<string>(); int i = 0;
            foreach (var a in invn.ArgumentList.Arguments)
            {
                var at = Ty(sm.GetTypeInfo(a.Expression).Type);
                if (a.Expression.IsKind(SyntaxKind.NullLiteralExpression)) at = "string";
                if (a.Expression is DeclarationExpressionSyntax de) at = de.Type.IsVar ? "object" : Ty(sm.GetTypeInfo(de.Type).Type);
                var pre = a.RefKindKeyword.IsKind(SyntaxKind.RefKeyword) ? "ref " : a.RefKindKeyword.IsKind(SyntaxKind.OutKeyword) ? "out " : "";
                var pn = a.NameColon?.Name.Identifier.Text ?? (a.Expression is IdentifierNameSyntax ian ? ian.Identifier.Text : a.Expression is MemberAccessExpressionSyntax mae ? mae.Name.Identifier.Text : "arg" + i);
                pn = char.ToLower(pn[0]) + pn[1..]; if (pn.StartsWith("_")) pn = pn.TrimStart('_'); if (pn == "" ) pn = "arg" + i;
                if (SyntaxFacts.GetKeywordKind(pn) != SyntaxKind.None || ps.Any(p => p.EndsWith(" " + pn))) pn = pn + i;
                ps.Add($"{pre}{at} {pn}"); i++;
            }
            var ret = "void";
            var ct = sm.GetTypeInfo(invn).ConvertedType;
            var par = invn.Parent;
            if (par is ExpressionStatementSyntax) ret = "void";
            else if (ct != null && ct.TypeKind != TypeKind.Error) ret = Ty(ct);
            else if (par is PrefixUnaryExpressionSyntax pu && pu.IsKind(SyntaxKind.LogicalNotExpression) || par is IfStatementSyntax || par is BinaryExpressionSyntax be && (be.IsKind(SyntaxKind.LogicalAndExpression) || be.IsKind(SyntaxKind.LogicalOrExpression))) ret = "bool";
            else ret = "object";
            var tps = "";
            if (nameNode is GenericNameSyntax gns) { tps = "<" + string.Join(", ", gns.TypeArgumentList.Arguments.Select((x, j) => "T" + j)) + ">"; }
            line = $"{mod}{ret} {mname}{tps}({string.Join(", ", ps)})" + (isInterface ? ";" : ret == "void" ? " { throw new System.NotImplementedException(); }" : " { throw new System.NotImplementedException(); }");
        }
        else
        {
            string pt = null;
            if (access.Parent is AssignmentExpressionSyntax asg && asg.Left == access) pt = Ty(sm.GetTypeInfo(asg.Right).Type);
            else if (access is AssignmentExpressionSyntax asg2) pt = Ty(sm.GetTypeInfo(asg2.Right).Type);
            else { var ct = sm.GetTypeInfo(access is MemberBindingExpressionSyntax ? access.Parent is ConditionalAccessExpressionSyntax ? access.Parent : access : access).ConvertedType; pt = Ty(ct); }
            if (access.Parent is AssignmentExpressionSyntax ev && (ev.IsKind(SyntaxKind.AddAssignmentExpression) || ev.IsKind(SyntaxKind.SubtractAssignmentExpression)))
            { line = $"{(isInterface ? "" : "public ")}event System.Action<object> {mname};"; }
            else line = $"{mod}{pt} {mname} {{ get; set; }}";
        }
        members[rkey][mname] = line; added++;
    }
    File.WriteAllLines(state, types.Values.Select(t => $"T\t{t.ns}\t{t.name}\t{t.arity}\t{t.kind}").Concat(members.SelectMany(kv => kv.Value.Select(m => $"M\t{kv.Key}\t{m.Key}\t{m.Value}"))));
    File.WriteAllText(Path.Combine(outDir, "GEN.cs"), Emit());
    using (var w = new StreamWriter(Path.Combine(outDir, "errors.tsv")))
        foreach (var d in diags) { var sp = d.Location.GetLineSpan(); w.WriteLine($"{d.Id}\t{sp.Path}:{sp.StartLinePosition.Line + 1}\t{d.GetMessage()}"); }
    if (added == 0) break;
}
