// A stand-in for the tenpin results web API, which can't be had here: a small in-memory server
// with the routes that TenpinResultsWebAPI calls. It answers only from what was posted to it, and
// of the posted bodies it models only the fields that it reads.
// Start it with --AssocId and --AssocKey: requests under /api/ must carry those as headers.
using System.Collections.Concurrent;

// Keeps carnivals by slug and members by sanction number in two concurrent dictionaries that last
// only as long as the process. A middleware answers 401 to any /api request whose AssocId or
// AssocKey header differs from the configured value. Each POST replaces whole entries under their
// key, and the GET routes read those entries back; the qualifiers route joins divisions,
// qualifying ranks and bowlers by their ids.
var builder = WebApplication.CreateBuilder(args);
var app = builder.Build();
string? assocId = app.Configuration["AssocId"];
string? assocKey = app.Configuration["AssocKey"];

var carnivals = new ConcurrentDictionary<string, Carnival>();
var members = new ConcurrentDictionary<string, Member>();

app.Use(async (context, next) =>
{
    if (context.Request.Path.StartsWithSegments("/api")
        && (context.Request.Headers["AssocId"] != assocId || context.Request.Headers["AssocKey"] != assocKey))
    {
        context.Response.StatusCode = StatusCodes.Status401Unauthorized;
        return;
    }
    await next();
});

app.MapPost("/api/CarnivalData/Activate", (ActivationRequest request) =>
{
    var carnival = new Carnival(request.Guid, request.Title, request.StartDate, request.Slug, [], [], [], []);
    carnivals[request.Slug] = carnival;
    return carnival;
});

app.MapPost("/api/CarnivalData", (Carnival carnival) =>
{
    carnivals[carnival.Slug] = carnival;
    return Results.Ok();
});

app.MapGet("/api/CarnivalData/TrophyEvents/{id}", (string id) =>
    carnivals.TryGetValue(id, out var carnival) ? Results.Ok(carnival.Events ?? []) : Results.NotFound());

// {id}-{slug}-{qty}: a slug may hold hyphens, so id stands before the first and qty after the last.
app.MapGet("/api/CarnivalData/TrophyQualifiers/{key}", (string key) =>
{
    int first = key.IndexOf('-'), last = key.LastIndexOf('-');
    if (first < 0 || last <= first
        || !int.TryParse(key[..first], out int eventId) || !int.TryParse(key[(last + 1)..], out int qty)
        || !carnivals.TryGetValue(key[(first + 1)..last], out var carnival))
    {
        return Results.NotFound();
    }
    var divisions = (carnival.Divisions ?? []).Where(d => d.EventId == eventId).Select(d => d.DivisionId).ToHashSet();
    var qualifiers = (carnival.Qualifying ?? [])
        .Where(q => divisions.Contains(q.DivisionId))
        .OrderBy(q => q.Rank)
        .Take(qty)
        .Select(q =>
        {
            var bowler = (carnival.Bowlers ?? []).FirstOrDefault(b => b.BowlerId == q.BowlerId);
            return new Qualifier(bowler?.Surname, bowler?.Firstname, q.Rank, q.Average ?? bowler?.Average,
                bowler?.MemberNumber, bowler?.GenderId ?? 0);
        });
    return Results.Ok(qualifiers.ToList());
});

app.MapPost("/api/MembershipData", (MembershipPost post) =>
{
    foreach (var member in post.Members ?? [])
    {
        members[member.Sanction] = member;
    }
    return Results.Ok();
});

// {surname}-{firstname}-{number}
app.MapGet("/api/MembershipData/Validate/{key}", (string key) =>
{
    string[] parts = key.Split('-');
    if (parts.Length != 3 || !members.TryGetValue(parts[2], out var member)
        || !string.Equals(member.Surname, parts[0], StringComparison.OrdinalIgnoreCase)
        || !string.Equals(member.Firstname, parts[1], StringComparison.OrdinalIgnoreCase))
    {
        return Results.NotFound();
    }
    var membership = member.Membership;
    return Results.Ok(new MemberValidation(member.Firstname, member.Surname, membership?.Association,
        membership != null && membership.Season >= DateTime.Now.Year, membership?.IsSilver ?? false, member.Sanction, null));
});

app.Run("http://localhost:59481");

record ActivationRequest(string Title, DateTime StartDate, string Slug, Guid Guid);
record Carnival(Guid EventGuid, string? Title, DateTime StartDate, string Slug,
    List<TrophyEvent>? Events, List<TrophyDivision>? Divisions, List<Qualifying>? Qualifying, List<CarnivalBowler>? Bowlers);
record TrophyEvent(int EventId, string? Letter, string? Name);
record TrophyDivision(int EventId, int DivisionId);
record Qualifying(int BowlerId, int DivisionId, int? Rank, int? Average);
record CarnivalBowler(int BowlerId, string? Surname, string? Firstname, int Average, string? MemberNumber, int GenderId);
record Qualifier(string? Surname, string? Firstname, int? Rank, int? Average, string? Membership, int Gender);
record MembershipPost(List<Member>? Members);
record Member(string Sanction, string? Surname, string? Firstname, Membership? Membership);
record Membership(bool IsSilver, int Season, string? Association);
record MemberValidation(string? Firstname, string? Surname, string? Association, bool IsCurrent, bool IsSilver, string Number, int? Average);
