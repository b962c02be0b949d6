// Plays the part of the Vcp host, which is not rebuilt: loads the Saas module and localizes the error codes given.
using System;
using System.Linq;
using System.Text.Json;
using Ixtetor.Saas;
using Ixtetor.Vcp.Localization;
using Ixtetor.Vcp.Localization.ExceptionHandling;
using Ixtetor.Vcp.Modularity;
using Ixtetor.Vcp.VirtualFileSystem;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;

// Builds the service provider from SaasDomainSharedModule and every module it pulls in through
// DependsOn, so the options below hold whatever those modules configured.
var services = new VcpApplication(typeof(SaasDomainSharedModule)).ServiceProvider;
T Options<T>() where T : class => services.GetRequiredService<IOptions<T>>().Value;

foreach (var code in args)
{
    // The code is mapped to a resource by the "key:" prefix. The resource's JSON files
    // ("path/culture.json") are then looked up in every file set, and the first existing file
    // whose "texts" has the code supplies the text. For example, code "A:1" with key "A", path
    // "/L" and culture "en" reads "/L/en.json".
    var text = Options<VcpExceptionLocalizationOptions>().ErrorCodeNamespaceMappings
        .Where(mapping => code.StartsWith(mapping.Key + ":"))
        .Select(mapping => Options<VcpLocalizationOptions>().Resources[mapping.Value])
        .SelectMany(resource => resource.VirtualJsonPaths.Select(path => $"{path}/{resource.DefaultCultureName}.json"))
        .SelectMany(path => Options<VcpVirtualFileSystemOptions>().FileSets.Select(files => files.GetFileInfo(path)))
        .Where(file => file.Exists)
        .Select(file => JsonDocument.Parse(file.CreateReadStream()).RootElement.GetProperty("texts"))
        .Select(texts => texts.TryGetProperty(code, out var found) ? found.GetString() : null)
        .FirstOrDefault(found => found != null);
    // The text is null when no mapping, file or entry matched.
    Console.WriteLine($"{code}: {text ?? "no text"}");
}
