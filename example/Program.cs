/*
 * Runs one play request through the shared library without a web server. A hand-built HTTP context
 * is registered with ApiError first, so any error built later carries its trace identifier. A
 * player with login and access-role claims is then stored in that context. The request is read
 * from the first argument or a default JSON string and checked with data annotations. Failure
 * prints an InvalidInput error and exits with 1. Success prints the login, the game-type
 * restriction and a serialized GameInitWithToken, and exits with 0.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Security.Claims;
using BRIVATIA.Bend.Database.Model;
using BRIVATIA.Bend.GameServer;
using BRIVATIA.Bend.Shared;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;

// What the game server does with the library for one play request, given as JSON in the first argument.
var ctx = new DefaultHttpContext { TraceIdentifier = "example-trace-1" };
// This must be set before any ApiError is constructed, because the trace identifier is read from
// the accessor's context.
ApiError.HttpContextAccessor = new HttpContextAccessor { HttpContext = ctx };

// The roles are flags combined with OR and stored as the int's decimal string, the form
// GetGameTypeRestriction reads back.
var accessClaims = (int)(AccessRole.Player | AccessRole.BigWin);
ctx.SetPlayer(new Player(), new ClaimsPrincipal(new ClaimsIdentity(new[]
{
    new Claim(ClaimType.login.ToString(), "player1"),
    new Claim(ClaimType.accessClaims.ToString(), accessClaims.ToString()),
})));

var json = args.Length > 0 ? args[0] : "{\"Bet\":1.0,\"Round\":1,\"GameName\":\"book\"}";
var request = JsonConvert.DeserializeObject<PlayRequest>(json);

var results = new List<ValidationResult>();
// With validateAllProperties true, range and custom checks run as well as Required; all messages
// are joined with spaces.
if (!Validator.TryValidateObject(request, new ValidationContext(request), results, validateAllProperties: true))
{
    var error = new ApiError(ApiError.ErrorCode.InvalidInput, string.Join(" ", results.Select(r => r.ErrorMessage)));
    Console.WriteLine(JsonConvert.SerializeObject(error, Formatting.Indented));
    return 1;
}

Console.WriteLine($"login: {ctx.GetClaim(ClaimType.login)}");
Console.WriteLine($"game type restriction: {JsonConvert.SerializeObject(ctx.GetGameTypeRestriction())}");
var init = new GameInitWithToken("game-token", new { request.GameName, request.Round }, "default", "EUR");
Console.WriteLine(JsonConvert.SerializeObject(init, Formatting.Indented));
return 0;
