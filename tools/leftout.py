# Prints the README section of first-commit files left out of the build, with the reason
# (the first missing names the compiler reports for each file), project by project.
import subprocess, re, os, sys, shutil
root = os.path.abspath(sys.argv[1] if len(sys.argv) > 1 else '.')
projs = ['009_EvmeLix/EvmeLix.csproj','003_ObraLix/ObraLix.csproj','010_SmartGas/SmartGas.csproj',
         '006_CTS04Config/CTS04Config.csproj','011_SmartGas/SmartGasMaster.csproj','002_GalmeBex/PrineNex-03.csproj']
out_lines = []
for p in projs:
    path = os.path.join(root, p)
    if not os.path.exists(path): continue
    orig = open(path).read()
    removed = re.findall(r'<Compile Remove="([^"]+)" />', orig)
    if not removed: continue
    pdir = os.path.dirname(path)
    try:
        open(path,'w').write(re.sub(r'\s*<Compile Remove="[^"]+" />', '', orig))
        o = subprocess.run(['dotnet','build',path,'-c','Release','-v','q','-nologo','-clp:NoSummary','-p:OutputPath=/tmp/leftout/'+os.path.basename(p)+'/'],capture_output=True,text=True).stdout
    finally:
        open(path,'w').write(orig)
    why = {}
    for m in re.finditer(r'^(/[^\(\n]+\.cs)\(\d+,\d+\): error (CS\d+): (.*?) \[', o, re.M):
        f = os.path.relpath(m.group(1), root); msg = m.group(3)
        n = re.search(r"'([^']+)'", msg)
        key = n.group(1) if n and m.group(2) in ('CS0246','CS0234','CS0103','CS0117','CS1061','CS0535','CS0538') else m.group(2)
        why.setdefault(f, [])
        if key not in why[f]: why[f].append(key)
    out_lines.append(f'\n### {p}\n')
    for r in sorted(removed):
        f = os.path.relpath(os.path.normpath(os.path.join(pdir, r.replace('\\','/'))), root)
        w = why.get(f)
        reason = ('missing or wrong: ' + ', '.join(w[:4]) + (' …' if len(w) > 4 else '')) if w else 'uses files that are left out'
        out_lines.append(f'- `{f}`: {reason}')
print('\n'.join(out_lines))
