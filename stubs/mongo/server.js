// Stand-in for a MongoDB server, used by the tests and the example in place of a real MongoDB.
// It keeps everything in memory and speaks just enough of the wire protocol for
// MongoDB.Driver 2.30: the legacy OP_QUERY handshake (isMaster) and OP_MSG commands.
// BSON encoding is done by the `bson` package; queries, updates and aggregation by `mingo`.
// Usage: node stubs/mongo/server.js [PORT]   (listens on 127.0.0.1, default port 27017)
'use strict';
const net = require('net');
const { serialize, deserialize, ObjectId, Binary, Int32, Double, Long, Decimal128, BSONRegExp, EJSON } = require('bson');
const mingo = require('mingo');
const { Aggregator } = require('mingo/aggregator');
const { Query } = require('mingo/query');
const { evalExpr } = require('mingo/core');
const ops = (kind) => require('mingo/operators/' + kind);

const OP_REPLY = 1, OP_QUERY = 2004, OP_MSG = 2013;
const collections = new Map(); // "db.coll" -> { ns, docs: [typed BSON documents, insertion order], ids: Set of _id keys }
let lastRequestId = 0, lastConnectionId = 0;

// MongoDB gives null for a date operator on a null or missing value; mingo throws, so guard those.
const expression = { ...ops('expression') };
for (const name of ['$year', '$month', '$dayOfMonth', '$dayOfWeek', '$dayOfYear', '$hour', '$minute', '$second',
  '$millisecond', '$week', '$isoWeek', '$isoWeekYear', '$isoDayOfWeek']) {
  const op = expression[name];
  expression[name] = (obj, expr, options) => {
    const v = evalExpr(obj, expr, options);
    return v == null || (v.constructor === Object && v.date == null) ? null : op(obj, expr, options);
  };
}
const OPTIONS = { context: mingo.Context.init({ expression, accumulator: ops('accumulator'), pipeline: ops('pipeline'),
  projection: ops('projection'), query: ops('query'), window: ops('window') }) };
const aggregate = (docs, pipeline, extra) => new Aggregator(pipeline, { ...OPTIONS, ...extra }).run(docs);
const find = (docs, filter, projection) => new Query(filter || {}, OPTIONS).find(docs, projection).all();

// ---- Values: documents are stored "typed" (Int32/Long/Double/Decimal128 objects, as decoded with
// promoteValues: false) so they go back out with the types they came in with. mingo works on a
// "plain" copy where numbers are JS numbers and Binary values compare by their bytes.
class BinKey { // Binary (e.g. a GUID) in plain form: mingo compares and hashes it by `key`/toString()
  constructor(bin) {
    Object.defineProperty(this, 'bin', { value: bin }); // not enumerable: mingo looks at `key` only
    this.key = bin.sub_type + ':' + Binary.prototype.toString.call(bin, 'hex');
  }
  toString() { return this.key; }
}
const isPlainObject = (v) => v !== null && typeof v === 'object' && (v.constructor === Object || Object.getPrototypeOf(v) === null);
const NUMERIC = { Int32: (v) => v.value, Double: (v) => v.value, Long: (v) => v.toNumber(), Decimal128: (v) => Number(v.toString()) };

const TYPED = Symbol('typed'); // on a plain object or array: the typed one it was made from
const remember = (plain, typed) => { plain[TYPED] = typed; return plain; };

function toPlain(v) {
  if (Array.isArray(v)) return remember(v.map(toPlain), v);
  if (v === null || typeof v !== 'object' || v instanceof Date) return v;
  if (NUMERIC[v._bsontype]) return NUMERIC[v._bsontype](v);
  if (v._bsontype === 'Binary') return new BinKey(v);
  if (v._bsontype === 'BSONRegExp') return new RegExp(v.pattern, v.options.replace(/[^imsu]/g, ''));
  if (!isPlainObject(v)) return v; // ObjectId, Timestamp, ...
  const out = {};
  for (const k of Object.keys(v)) out[k] = toPlain(v[k]);
  return remember(out, v);
}

// Back from plain to typed; `hint` is the typed value that was at the same place before, if any.
function toTyped(v, hint = v && v[TYPED]) {
  const hintType = hint && NUMERIC[hint._bsontype] ? hint._bsontype : null;
  if (typeof v === 'number') {
    if (hintType && NUMERIC[hintType](hint) === v) return hint; // unchanged (keeps Long/Decimal precision)
    const isInt = Number.isInteger(v), int32 = isInt && v >= -2147483648 && v <= 2147483647;
    if (hintType === 'Decimal128') return Decimal128.fromString(String(v));
    if (hintType === 'Double' || (hintType && !isInt)) return new Double(v);
    if (hintType === 'Long' || (isInt && !int32 && Number.isSafeInteger(v))) return Long.fromNumber(v);
    return int32 ? new Int32(v) : new Double(v);
  }
  if (v instanceof BinKey) return v.bin;
  if (v instanceof RegExp) return new BSONRegExp(v.source, v.flags.replace(/[^imsu]/g, '').split('').sort().join(''));
  if (Array.isArray(v)) return v.map((x, i) => toTyped(x, Array.isArray(hint) ? hint[i] : undefined));
  if (!isPlainObject(v)) return v;
  const out = {};
  for (const k of Object.keys(v)) if (v[k] !== undefined) out[k] = toTyped(v[k], isPlainObject(hint) ? hint[k] : undefined);
  return out;
}

const idKey = (id) => (isPlainObject(id) || Array.isArray(id) ? JSON.stringify(id)
  : typeof id + ':' + (id && id.constructor ? id.constructor.name : '') + ':' + (id instanceof Date ? +id : String(id)));

const getColl = (ns) => collections.get(ns) || { ns, docs: [], ids: new Set() }; // stored on first insert

// Documents matching `filter`, in `sort` order, after `skip`, at most `limit` (0 = all).
function select(coll, filter, sort, skip, limit) {
  const byPlain = new Map(coll.docs.map((d) => [toPlain(d), d]));
  const pipeline = [{ $match: filter || {} }];
  if (sort && Object.keys(sort).length) pipeline.push({ $sort: sort });
  if (skip) pipeline.push({ $skip: skip });
  if (limit) pipeline.push({ $limit: Math.abs(limit) });
  return aggregate([...byPlain.keys()], pipeline).map((p) => byPlain.get(p));
}

const idFirst = ({ _id, ...rest }) => (_id === undefined ? rest : { _id, ...rest });
function project(doc, projection) {
  if (!projection || !Object.keys(projection).length) return doc;
  return idFirst(toTyped(find([toPlain(doc)], {}, projection)[0], doc));
}

function insertDoc(coll, doc) {
  doc = { _id: doc._id === undefined ? new ObjectId() : doc._id, ...doc }; // _id first, as MongoDB does
  const key = idKey(toPlain(doc._id));
  if (coll.ids.has(key)) return null;
  coll.ids.add(key);
  coll.docs.push(doc);
  collections.set(coll.ns, coll);
  return doc;
}

const isOperatorDoc = (u) => Object.keys(u).some((k) => k.startsWith('$'));

// Applies update `u` (typed; replacement, operators or pipeline) to typed `doc`; returns the new typed doc.
function applyUpdate(doc, u, filter, arrayFilters, inserting) {
  const _id = doc._id;
  if (!Array.isArray(u) && !isOperatorDoc(u)) return idFirst({ ...u, _id: _id === undefined ? u._id : _id }); // replacement
  let hint = doc, result;
  if (Array.isArray(u)) {
    result = aggregate([toPlain(doc)], toPlain(u))[0];
  } else {
    const { $setOnInsert, ...mod } = u;
    if (inserting && $setOnInsert) mod.$set = { ...mod.$set, ...$setOnInsert };
    result = toPlain(doc);
    const condition = inserting ? undefined : toPlain(filter); // lets the positional `$` find its element
    if (Object.keys(mod).length) mingo.update(result, toPlain(mod), toPlain(arrayFilters), condition, { queryOptions: OPTIONS });
    for (const [path, value] of Object.entries(mod.$set || {})) hint = withHint(hint, path.split('.'), value);
  }
  return idFirst({ ...toTyped(result, hint), _id });
}

// Copy of `hint` with `value` at `path` (so values given in $set keep their BSON number type).
function withHint(hint, path, value) {
  if (path.some((p) => p.startsWith('$'))) return hint;
  const copy = Array.isArray(hint) ? [...hint] : isPlainObject(hint) ? { ...hint } : {};
  copy[path[0]] = path.length === 1 ? value : withHint(copy[path[0]], path.slice(1), value);
  return copy;
}

// New document for an upsert: the filter's plain equality fields, then the update.
function upsertDoc(filter, u, arrayFilters) {
  const base = {};
  for (const [k, v] of Object.entries(filter || {})) {
    if (!k.startsWith('$') && !k.includes('.') && !(isPlainObject(v) && isOperatorDoc(v))) base[k] = v;
  }
  const doc = applyUpdate(base, u, filter, arrayFilters, true);
  return doc._id === undefined ? { _id: new ObjectId(), ...doc } : doc;
}

function replaceDoc(coll, oldDoc, newDoc) { // returns whether anything changed
  coll.docs[coll.docs.indexOf(oldDoc)] = newDoc;
  return !serialize(oldDoc).equals(serialize(newDoc));
}

function removeDocs(coll, docs) {
  const gone = new Set(docs);
  coll.docs = coll.docs.filter((d) => !gone.has(d));
  for (const d of gone) coll.ids.delete(idKey(toPlain(d._id)));
  return gone.size;
}

const commandError = (code, codeName, message) => Object.assign(new Error(message), { code, codeName });
const cursorReply = (ns, docs) => ({ cursor: { firstBatch: docs, id: Long.fromNumber(0), ns }, ok: 1 });
const dupKeyMessage = (ns, id) => `E11000 duplicate key error collection: ${ns} index: _id_ dup key: { _id: ${EJSON.stringify(id)} }`;

// ---- Commands. `cmd` is the typed command (kind-1 sections already merged in), `c` its plain copy.
const commands = {
  hello: (cmd, c, conn) => ({
    helloOk: true, ismaster: true, isWritablePrimary: true, maxBsonObjectSize: 16777216, maxMessageSizeBytes: 48000000,
    maxWriteBatchSize: 100000, localTime: new Date(), connectionId: conn.id, minWireVersion: 0, maxWireVersion: 21, ok: 1,
  }),
  ping: () => ({ ok: 1 }),
  buildInfo: () => ({ version: '7.0.0', versionArray: [7, 0, 0, 0], maxBsonObjectSize: 16777216, ok: 1 }),
  endSessions: () => ({ ok: 1 }),
  drop: (cmd, c, conn, ns) => { collections.delete(ns); return { ok: 1 }; },
  dropDatabase: (cmd, c) => {
    for (const ns of [...collections.keys()]) if (ns.startsWith(c.$db + '.')) collections.delete(ns);
    return { ok: 1 };
  },
  listCollections: (cmd, c) => {
    const infos = [...collections.keys()].filter((ns) => ns.startsWith(c.$db + '.'))
      .map((ns) => ({ name: ns.slice(c.$db.length + 1), type: 'collection', options: {}, info: { readOnly: false } }));
    return cursorReply(c.$db + '.$cmd.listCollections', find(infos, c.filter));
  },
  insert: (cmd, c, conn, ns) => {
    const coll = getColl(ns), writeErrors = [];
    let n = 0;
    for (const [index, doc] of (cmd.documents || []).entries()) {
      if (insertDoc(coll, doc)) { n++; continue; }
      writeErrors.push({ index, code: 11000, errmsg: dupKeyMessage(ns, doc._id) });
      if (c.ordered !== false) break;
    }
    return { n, ...(writeErrors.length && { writeErrors }), ok: 1 };
  },
  find: (cmd, c, conn, ns) => cursorReply(ns,
    select(getColl(ns), c.filter, c.sort, c.skip, c.limit).map((d) => project(d, c.projection))),
  count: (cmd, c, conn, ns) => ({ n: select(getColl(ns), c.query, null, c.skip, c.limit).length, ok: 1 }),
  distinct: (cmd, c, conn, ns) => { // values at `key`, arrays unwound, each value once
    const found = aggregate(getColl(ns).docs.map(toPlain), [{ $match: c.query || {} }, { $project: { _id: 0, v: '$' + c.key } }]);
    const values = found.flatMap((r) => (r.v === undefined ? [] : Array.isArray(r.v) ? r.v : [r.v]));
    return { values: toTyped(aggregate(values.map((v) => ({ v })), [{ $group: { _id: '$v' } }]).map((g) => g._id)), ok: 1 };
  },
  aggregate: (cmd, c, conn, ns) => {
    const resolver = (name) => getColl(c.$db + '.' + name).docs.map(toPlain); // for $lookup etc.
    const out = aggregate(resolver(c.aggregate), c.pipeline || [], { collectionResolver: resolver });
    return cursorReply(ns, out.map((p) => idFirst(toTyped(p))));
  },
  update: (cmd, c, conn, ns) => {
    const coll = getColl(ns), upserted = [], writeErrors = [];
    let n = 0, nModified = 0;
    for (const [index, upd] of (cmd.updates || []).entries()) {
      const { q, u, upsert, multi, arrayFilters } = upd;
      const docs = select(coll, toPlain(q), null, 0, toPlain(multi) ? 0 : 1);
      for (const doc of docs) {
        n++;
        if (replaceDoc(coll, doc, applyUpdate(doc, u, q, arrayFilters, false))) nModified++;
      }
      if (!docs.length && toPlain(upsert)) {
        const doc = upsertDoc(q, u, arrayFilters);
        if (insertDoc(coll, doc)) { n++; upserted.push({ index, _id: doc._id }); }
        else writeErrors.push({ index, code: 11000, errmsg: dupKeyMessage(ns, doc._id) });
      }
    }
    return { n, nModified, ...(upserted.length && { upserted }), ...(writeErrors.length && { writeErrors }), ok: 1 };
  },
  delete: (cmd, c, conn, ns) => {
    const coll = getColl(ns);
    let n = 0;
    for (const del of c.deletes || []) n += removeDocs(coll, select(coll, del.q, null, 0, del.limit));
    return { n, ok: 1 };
  },
  findAndModify: (cmd, c, conn, ns) => {
    const coll = getColl(ns);
    const [doc] = select(coll, c.query, c.sort, 0, 1);
    let value = null, lastErrorObject = { n: doc ? 1 : 0, updatedExisting: !!doc && !c.remove };
    if (doc && c.remove) {
      removeDocs(coll, [doc]);
      value = doc;
    } else if (doc) {
      const updated = applyUpdate(doc, cmd.update, cmd.query, cmd.arrayFilters, false);
      replaceDoc(coll, doc, updated);
      value = c.new ? updated : doc;
    } else if (c.upsert && cmd.update) {
      const created = upsertDoc(cmd.query, cmd.update, cmd.arrayFilters);
      if (!insertDoc(coll, created)) throw commandError(11000, 'DuplicateKey', dupKeyMessage(ns, created._id));
      lastErrorObject = { n: 1, updatedExisting: false, upserted: created._id };
      value = c.new ? created : null;
    }
    return { lastErrorObject, value: value && project(value, c.fields), ok: 1 };
  },
  getMore: (cmd, c) => ({ cursor: { nextBatch: [], id: Long.fromNumber(0), ns: c.$db + '.' + c.collection }, ok: 1 }),
  killCursors: (cmd) => ({ cursorsKilled: cmd.cursors || [], ok: 1 }),
};
commands.isMaster = commands.ismaster = commands.hello;

function runCommand(cmd, conn) {
  const name = Object.keys(cmd)[0];
  try {
    const handler = commands[name];
    if (!handler) throw commandError(59, 'CommandNotFound', `no such command: '${name}'`);
    const c = toPlain(cmd);
    return handler(cmd, c, conn, c.$db + '.' + c[name]);
  } catch (e) {
    return { ok: 0, errmsg: String(e.message || e), code: e.code || 2, codeName: e.codeName || 'BadValue' };
  }
}

// ---- Wire protocol.
const decode = (buf) => deserialize(buf, { promoteValues: false, bsonRegExp: true });
// A reply may exceed 16 MB, as all results go in firstBatch.
const encode = (doc) => serialize(doc, { minInternalBufferSize: 48000000 });

function header(length, responseTo, opCode) {
  const h = Buffer.alloc(16);
  h.writeInt32LE(length, 0); h.writeInt32LE(++lastRequestId, 4); h.writeInt32LE(responseTo, 8); h.writeInt32LE(opCode, 12);
  return h;
}

function handleMessage(msg, conn) {
  const requestId = msg.readInt32LE(4), opCode = msg.readInt32LE(12);
  if (opCode === OP_QUERY) { // legacy handshake: isMaster on admin.$cmd
    let pos = 20;
    const nameEnd = msg.indexOf(0, pos);
    const db = msg.toString('utf8', pos, nameEnd).split('.')[0];
    pos = nameEnd + 1 + 8; // skip numberToSkip, numberToReturn
    let query = decode(msg.subarray(pos, pos + msg.readInt32LE(pos)));
    if (query.$query) query = query.$query;
    const reply = encode(runCommand({ ...query, $db: db }, conn));
    const body = Buffer.alloc(20);
    body.writeInt32LE(1, 16); // responseFlags 0, cursorId 0, startingFrom 0, numberReturned 1
    return Buffer.concat([header(16 + 20 + reply.length, requestId, OP_REPLY), body, reply]);
  }
  if (opCode !== OP_MSG) throw new Error('unsupported opCode ' + opCode);
  const flagBits = msg.readUInt32LE(16);
  const end = msg.length - (flagBits & 1 ? 4 : 0); // checksumPresent: 4 trailing bytes
  let pos = 20, cmd = null;
  const sequences = {};
  while (pos < end) {
    const kind = msg[pos++];
    if (kind === 0) {
      cmd = decode(msg.subarray(pos, pos + msg.readInt32LE(pos)));
      pos += msg.readInt32LE(pos);
    } else { // kind 1: size, identifier, documents
      const sectionEnd = pos + msg.readInt32LE(pos);
      const nameEnd = msg.indexOf(0, pos + 4);
      const docs = (sequences[msg.toString('utf8', pos + 4, nameEnd)] = []);
      for (pos = nameEnd + 1; pos < sectionEnd; pos += msg.readInt32LE(pos)) {
        docs.push(decode(msg.subarray(pos, pos + msg.readInt32LE(pos))));
      }
    }
  }
  const reply = encode(runCommand({ ...cmd, ...sequences }, conn));
  if (flagBits & 2) return null; // moreToCome: the client expects no reply
  const prefix = Buffer.alloc(5); // flagBits 0, section kind 0
  return Buffer.concat([header(16 + 5 + reply.length, requestId, OP_MSG), prefix, reply]);
}

const server = net.createServer((socket) => {
  const conn = { id: ++lastConnectionId };
  let pending = Buffer.alloc(0);
  socket.on('data', (chunk) => {
    pending = Buffer.concat([pending, chunk]);
    while (pending.length >= 4 && pending.length >= pending.readInt32LE(0)) {
      const length = pending.readInt32LE(0);
      const msg = pending.subarray(0, length);
      pending = pending.subarray(length);
      try {
        const reply = handleMessage(msg, conn);
        if (reply) socket.write(reply);
      } catch (e) {
        console.error('mongo stub: bad message:', e);
        socket.destroy();
        return;
      }
    }
  });
  socket.on('error', () => {});
});

const port = Number(process.argv[2] || 27017);
server.listen(port, '127.0.0.1', () => console.log(`mongo stub listening on 127.0.0.1:${port}`));
