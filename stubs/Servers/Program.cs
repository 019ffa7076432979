// Stand-ins for the two servers the agent talks to, which can't be had here:
// - timeCard 10: a small working replacement of the web API that TimeCard10Api calls, over HTTPS,
//   with the users of a file (user;password;full name per line) and its bookings in memory.
// - the SmartActivity licence server: it refuses every request (401), whatever it is sent.
// Usage: Servers <timeCard 10 HTTPS port> <licence server port> <cert.pem> <key.pem> <users file>
using System.Collections.Concurrent;
using System.Globalization;
using System.Security.Cryptography.X509Certificates;
using System.Text.Json;

var timeCardPort = int.Parse(args[0]);
var licensePort = int.Parse(args[1]);
var certificate = X509Certificate2.CreateFromPemFile(args[2], args[3]);
var users = File.ReadAllLines(args[4])
    .Where(l => l.Contains(';') && !l.StartsWith('#'))
    .Select((line, index) => (Fields: line.Split(';'), PersonId: index + 1))
    .ToDictionary(u => u.Fields[0], u => (Password: u.Fields[1], FullName: u.Fields[2], u.PersonId));
var sessions = new ConcurrentDictionary<string, string>();
var bookings = new List<(int PersonId, DateTime Time, int Type)>();

var pascalCase = new JsonSerializerOptions();
var builder = WebApplication.CreateBuilder();
builder.WebHost.ConfigureKestrel(kestrel =>
{
    kestrel.ListenLocalhost(timeCardPort, listen => listen.UseHttps(certificate));
    kestrel.ListenLocalhost(licensePort);
});
var app = builder.Build();

app.Use(async (context, next) =>
{
    if (context.Connection.LocalPort == licensePort)
    {
        context.Response.StatusCode = StatusCodes.Status401Unauthorized;
        return;
    }
    await next();
});

// The user name of the request's .ASPXAUTH session, or null.
string SessionUser(HttpContext context) =>
    context.Request.Cookies.TryGetValue(".ASPXAUTH", out var token) && sessions.TryGetValue(token, out var user) ? user : null;

const string loginPage = "<html><body><form method=\"post\" action=\"/Home/Login\">timeCard 10 Anmeldung</form></body></html>";
app.MapGet("/", () => Results.Content("<html><body>timeCard 10</body></html>", "text/html"));
app.MapGet("/Home/Login", () => Results.Content(loginPage, "text/html"));

// Like the real one, the login answers with a redirect and the .ASPXAUTH cookie, or with the login page again.
app.MapPost("/Home/Login", async (HttpContext context) =>
{
    var form = await context.Request.ReadFormAsync();
    var username = form["Username"].ToString();
    if (!users.TryGetValue(username, out var user) || user.Password != form["Password"].ToString())
    {
        return Results.Content(loginPage, "text/html");
    }
    var token = Guid.NewGuid().ToString("N");
    sessions[token] = username;
    context.Response.Cookies.Append(".ASPXAUTH", token, new CookieOptions { Path = "/", HttpOnly = true });
    return Results.Redirect("/");
});

// Without a session, these pages send the caller to the login page.
app.MapGet("/Persons/GetLoginData", (HttpContext context) =>
{
    var username = SessionUser(context);
    if (username == null)
    {
        return Results.Redirect("/Home/Login");
    }
    var user = users[username];
    return Results.Json(new { user.PersonId, PersonFullName = user.FullName, UserName = username }, pascalCase);
});

app.MapGet("/Bookings/GetBookings", (HttpContext context, int employeeId, string date) =>
{
    var username = SessionUser(context);
    if (username == null)
    {
        return Results.Redirect("/Home/Login");
    }
    if (users[username].PersonId != employeeId)
    {
        return Results.StatusCode(StatusCodes.Status403Forbidden);
    }
    var day = DateTime.ParseExact(date, "yyyy/MM/dd", CultureInfo.InvariantCulture);
    lock (bookings)
    {
        var data = bookings.Where(b => b.PersonId == employeeId && b.Time.Date == day).OrderBy(b => b.Time).Select((b, index) => new
        {
            ID = index + 1,
            Timestamp = b.Time.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture),
            Time = b.Time.ToString("HH:mm", CultureInfo.InvariantCulture),
            b.Type
        });
        return Results.Json(new { Data = data.ToArray() }, pascalCase);
    }
});

// NewBookingType (as a number string) -> ExistingBookingType of the same meaning:
// Kommen 1 -> Kommen 1, Gehen 2 -> Gehen 2, GehenMitGrund 3 -> Gehen 2, Projektbeginn 4 -> 3, Projektende 5 -> 4.
var typeMap = new Dictionary<string, int> { { "1", 1 }, { "2", 2 }, { "3", 2 }, { "4", 3 }, { "5", 4 } };

app.MapPost("/Bookings/AddBooking", async (HttpContext context) =>
{
    var username = SessionUser(context);
    if (username == null)
    {
        return Results.Redirect("/Home/Login");
    }
    var request = await JsonDocument.ParseAsync(context.Request.Body);
    var root = request.RootElement;
    if (users[username].PersonId != root.GetProperty("PersonId").GetInt32())
    {
        return Results.StatusCode(StatusCodes.Status403Forbidden);
    }
    if (!typeMap.TryGetValue(root.GetProperty("Type").GetString(), out var type))
    {
        return Results.BadRequest();
    }
    // BookingDate is the booking day's local midnight in UTC; BookingTime carries the time of day as written.
    var day = DateTime.Parse(root.GetProperty("BookingDate").GetString(), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind).ToLocalTime().Date;
    var timeOfDay = DateTime.Parse(root.GetProperty("BookingTime").GetString(), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind).TimeOfDay;
    lock (bookings)
    {
        bookings.Add((users[username].PersonId, day + timeOfDay, type));
    }
    return Results.Json(new { }, pascalCase);
});

app.Run();
