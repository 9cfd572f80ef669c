// Stand-in for ABP's API controllers: POST /api/platform/{service}/{method} calls that service method
// with the JSON body's properties as parameters, or a form for UploadFileAsync.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using IxvoLio.Abp.Platform;
using IxvoLio.Abp.Platform.Blobs;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp;
using Volo.Abp.Content;

var builder = WebApplication.CreateBuilder(args);
// Services are registered before Build; InitializeAsync must come after it because module
// initialization, such as creating the database, needs the built provider.
var abp = await builder.Services.AddApplicationAsync<PlatformApplicationModule>();
var app = builder.Build();
await abp.InitializeAsync(app.Services);

// A route such as .../SysCode/GetByName reaches ISysCodeAppService.GetByNameAsync, matching both
// names while ignoring case.
app.MapPost($"/api/{PlatformRemoteServiceConsts.ModuleName}/{{service}}/{{method}}", async (HttpContext http, string service, string method) =>
{
    try
    {
        var form = http.Request.HasFormContentType ? await http.Request.ReadFormAsync() : null;
        // JSON properties are the parameters; form fields become strings under the key input,
        // which is the upload method's parameter name.
        var body = new Dictionary<string, JsonNode>(form == null ? (await JsonNode.ParseAsync(http.Request.Body)).AsObject()
            : new JsonObject { ["input"] = new JsonObject(form.Select(x => KeyValuePair.Create(x.Key, (JsonNode)x.Value.ToString()))) },
            StringComparer.OrdinalIgnoreCase);
        var type = typeof(PlatformApplicationModule).Assembly.GetTypes()
            .FirstOrDefault(x => x.IsInterface && x.Name.Equals($"I{service}AppService", StringComparison.OrdinalIgnoreCase));
        // Keeps an overload whose parameters cover every body key and whose left-out parameters
        // may be null or defaulted. A body of providerName and providerKey therefore picks
        // GetFileAsync(string, string) over the Guid and single-string overloads.
        var target = type?.GetMethods().FirstOrDefault(m => m.Name.Equals(method + "Async", StringComparison.OrdinalIgnoreCase)
            && (form != null) == m.GetParameters().Any(p => p.ParameterType == typeof(UploadFileInputDto))
            && m.GetParameters().Count(p => body.ContainsKey(p.Name)) == body.Count
            && m.GetParameters().All(p => body.ContainsKey(p.Name) || p.HasDefaultValue || !p.ParameterType.IsValueType
                || Nullable.GetUnderlyingType(p.ParameterType) != null));
        if (target == null)
        {
            return Results.NotFound();
        }
        // The web options read numbers from strings, so form fields like MaxWidth=50 still bind.
        var arguments = target.GetParameters().Select(p => body.TryGetValue(p.Name, out var value)
            ? value.Deserialize(p.ParameterType, JsonSerializerOptions.Web) : p.HasDefaultValue ? p.DefaultValue : null).ToArray();
        if (form?.Files["file"] is { } file)
        {
            ((UploadFileInputDto)arguments[0]).File = new RemoteStreamContent(file.OpenReadStream(), file.FileName, file.ContentType);
        }
        var task = (Task)target.Invoke(http.RequestServices.GetRequiredService(type), arguments);
        // Awaiting the task rethrows the service's own exception, which the filter below can then
        // match.
        await task;
        // A Task<T> result is sent as JSON; a plain Task gives an empty 200.
        return target.ReturnType.IsGenericType
            ? Results.Json(task.GetType().GetProperty("Result").GetValue(task), JsonSerializerOptions.Web) : Results.Ok();
    }
    catch (Exception e) when (e is UserFriendlyException or JsonException)
    {
        // Any other exception type is not caught here.
        return Results.Json(new { error = e.Message }, statusCode: 400);
    }
});
app.Run();
