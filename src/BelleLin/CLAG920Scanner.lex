%{
        // Counts Delim tokens seen so far: before the first one, {...} is a DefName.
        int mode = 0;
%}
%%
\|                              { yyoval = lexbuf; return "OR"; }
\n                              { yyoval = lexbuf; return "CR"; }
\(                              { yyoval = lexbuf; return lexbuf; }
\)                              { yyoval = lexbuf; return lexbuf; }
\*                              { yyoval = lexbuf; return lexbuf; }
\+                              { yyoval = lexbuf; return lexbuf; }
\?                              { yyoval = lexbuf; return lexbuf; }
\/                              { yyoval = lexbuf; return lexbuf; }
\^                              { yyoval = lexbuf; return lexbuf; }
\$                              { yyoval = lexbuf; return lexbuf; }
\.                              { yyoval = lexbuf; return lexbuf; }
\%\{([^%\n]|\%[^}\n])*\%\}      { yyoval = lexbuf; return "CmtLine"; }
\%\{([^%]|\%[^}])*\%\}          { yyoval = lexbuf; return "Comment"; }
"%%"                            { mode++; return "Delim"; }
"%%"([^%]|\%[^%])*'\x1A'        { LexbufTrim(2, 1); yyoval = lexbuf; return "Aux"; }
\{[0-9]+,[0-9]+\}               { yyoval = lexbuf; return "OmnC"; }
\{[A-Za-z_][A-Za-z0-9_]*\}      { yyoval = lexbuf; return "DefName"; }
\{[^}\n]*\}                     { yyoval = lexbuf; if (mode == 0) return "DefName"; return "Action"; }
[A-Za-z_][A-Za-z0-9_]*          { yyoval = lexbuf; return "ID"; }
\\.                             { yyoval = lexbuf; return "Escape"; }
\[\^([^\]\\\n]|\\.)+\]          { yyoval = lexbuf; return "ChClass0"; }
\[([^\]\\\n]|\\.)+\]            { yyoval = lexbuf; return "ChClass"; }
\'\\x[0-9A-F][0-9A-F]\'         { yyoval = lexbuf; return "ChH1"; }
\'\\x[0-9A-F]\'                 { yyoval = lexbuf; return "ChH0"; }
\'.\'                           { yyoval = lexbuf; return "Ch"; }
\'\\.\'                         { yyoval = lexbuf; return "ChEsc"; }
\"[^\"\n]*\"                    { yyoval = lexbuf; return "Str"; }
[0-9!#&,\-:;<=>@~]              { yyoval = lexbuf; return "Alpha"; }
[ \t\r]+                        { yyoval = lexbuf; return "WS"; }
%%

